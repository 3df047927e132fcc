/*
 * Holds the push service's app key and secret as compile-time constants, plus a static device id
 * that code can assign at run time.
 */
namespace BusinessApp.Config
{
    /// <summary>
    /// 阿里推送配置
    /// </summary>
    public class AliPushConfig
    {
        public const string AppKey = "YOUR_ALIPUSH_APP_KEY";
         
        public const string Secret = "YOUR_ALIPUSH_APP_SECRET";
         
        public const string XiaoMiAppId = "";
        public const string XiaoMiAppKey = "";
        public static string DeviceId = "";
    }
}
