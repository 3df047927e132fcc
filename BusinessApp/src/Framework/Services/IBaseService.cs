/*
 * Contract for placing a phone call; the Android BaseService opens the dialer.
 */
namespace Framework.Services
{
    public interface IBaseService
    {
        /// <summary>
        /// 拨打电话
        /// </summary>
        void CallPhone(string phone);
    }
}
