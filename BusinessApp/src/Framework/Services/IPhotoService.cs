using System;

namespace Framework.Services
{
    public interface IPhotoService
    {
        /// <summary>
        /// 保存图片 回调 FWResultModel&lt;string&gt;
        /// </summary>
        void SavePhoto(string url, Action<object> action);
    }
}
