/*
 * Gathers app-wide settings: fixed server and shop addresses, screen size in layout units, and the
 * installed app version, which BaseRequestModel and the update check read.
 */
using System;
using Framework.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace BusinessApp.Config
{
    /// <summary>
    /// 默认通用配置
    /// </summary>
    public class DefaultConfig
    {
        public const string Url = "http://merchant-h.example";
        /// <summary>
        /// 正式版地址
        /// </summary>
        public static string TmpWebURL = "";

        /// <summary>
        /// 商城首页地址（不含 # 之后部分）
        /// </summary>
        public const string WebURL = "https://shop.example/";

        /// <summary>
        /// 屏幕宽度
        /// </summary>
        public static double ScreenWidth
        {
            // Re-resolved on every read: the display service reports the physical width in inches,
            // then converts it back into a width request value.
            get
            {
                var service = DependencyService.Get<IDisplayService>();
                return service.WidthRequestInInches(service.ScreenWidthInches());
            }
        }

        /// <summary>
        /// 屏幕高度
        /// </summary>
        public static double ScreenHeight
        {
            get
            {
                var service = DependencyService.Get<IDisplayService>();
                return service.HeightRequestInInches(service.ScreenHeightInches());

            }
        }

        /// <summary>
        /// Read once, when the type's static fields are initialized, so IDeviceInfoServices must
        /// already be registered by then.
        /// </summary>
        public static string CurrentVersion = DependencyService.Get<IDeviceInfoServices>().DeviceInfo().Version;
    }
}
