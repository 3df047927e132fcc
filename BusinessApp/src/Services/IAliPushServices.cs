/*
 * Push contract whose OpenUrl hands a callback the app's lifecycle state and a string.
 */
using System;
using BusinessApp.Enum;
using BusinessApp.Model;

namespace BusinessApp.Services
{
    /// <summary>
    /// 阿里推送 方法
    /// </summary>
    public interface IAliPushServices
    {
        void OpenUrl(Action<APPStatusEnum, string> action);
    }
}
