/*
 * Checks and asks for write-external-storage permission, registered through the assembly
 * Dependency attribute. The check answers only Granted or Denied, as an already completed task.
 * The request returns at once; the user's answer arrives later through the activity's
 * permission-result callback with code 1011, the code PhotoService also uses.
 */
using System.Threading.Tasks;
using Android;
using Android.Content.PM;
using BusinessApp.Services;
using Xamarin.Essentials;
using Xamarin.Forms;

[assembly: Dependency(typeof(BusinessApp.Droid.PermissionServices))]
namespace BusinessApp.Droid
{
    public class PermissionServices : IPermissionServices
    {
        public Task<PermissionStatus> CheckPermissionAsyncPhoto()
        {
            var granted = Platform.CurrentActivity.CheckSelfPermission(Manifest.Permission.WriteExternalStorage) == Permission.Granted;
            return Task.FromResult(granted ? PermissionStatus.Granted : PermissionStatus.Denied);
        }

        public void RequestPermissionPhoto()
        {
            Platform.CurrentActivity.RequestPermissions(new[] { Manifest.Permission.WriteExternalStorage }, 1011);
        }
    }
}
