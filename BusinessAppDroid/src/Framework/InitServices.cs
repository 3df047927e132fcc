/*
 * Registers the Android class for each Framework service interface with Xamarin.Forms
 * DependencyService, so shared code that resolves an interface gets its Framework.Droid.Services
 * implementation. Init has to run before shared code first resolves any of these interfaces.
 */
using Framework.Droid.Services;
using Framework.Services;
using Xamarin.Forms;

namespace Framework.Droid
{
    public static class InitServices
    {
        /// <summary>
        /// 注册 Android 端 Framework 服务
        /// </summary>
        public static void Init()
        {
            DependencyService.Register<IDisplayService, DisplayService>();
            DependencyService.Register<IDeviceInfoServices, DeviceInfoServices>();
            DependencyService.Register<IProgressHUD, ProgressHUD>();
            DependencyService.Register<IOnlyAndroidServices, OnlyAndroidServices>();
            DependencyService.Register<IBaseService, BaseService>();
            DependencyService.Register<IPhotoService, PhotoService>();
            DependencyService.Register<IStorageService, StorageService>();
        }
    }
}
