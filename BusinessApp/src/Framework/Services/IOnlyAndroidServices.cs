using System;

namespace Framework.Services
{
    /// <summary>
    /// 安卓 特有方法
    /// </summary>
    public interface IOnlyAndroidServices
    {
        /// <summary>
        /// 返回键
        /// </summary>
        void OnBackPressed(Action<bool> action);
    }
}
