/*
 * Reads the app's versionName from the package manager, and opens a URL with an ACTION_VIEW intent
 * from the current activity, so the system chooses an app that can handle it.
 */
using Android.Content;
using Framework.Services;
using Xamarin.Essentials;

namespace Framework.Droid.Services
{
    public class DeviceInfoServices : IDeviceInfoServices
    {
        public DeviceInfoModel DeviceInfo()
        {
            var context = Android.App.Application.Context;
            return new DeviceInfoModel { Version = context.PackageManager.GetPackageInfo(context.PackageName, 0).VersionName };
        }

        public void OpenUrl(string url)
        {
            Platform.CurrentActivity.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(url)));
        }
    }
}
