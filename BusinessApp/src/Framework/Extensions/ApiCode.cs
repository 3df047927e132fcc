using Framework.Services;
using Xamarin.Forms;

namespace Framework.Extensions
{
    /// <summary>
    /// Fail is 0, so an int code that was never set reads as failure.
    /// </summary>
    public enum ApiCode
    {
        /// <summary>
        /// 请求失败
        /// </summary>
        Fail = 0,

        /// <summary>
        /// 请求成功
        /// </summary>
        Success = 1
    }
}
