/*
 * Opens the dialer prefilled with a tel: URI built from the number; ACTION_DIAL leaves placing the
 * call to the user.
 */
using Android.Content;
using Framework.Services;
using Xamarin.Essentials;

namespace Framework.Droid.Services
{
    public class BaseService : IBaseService
    {
        public void CallPhone(string phone)
        {
            Platform.CurrentActivity.StartActivity(new Intent(Intent.ActionDial, Android.Net.Uri.Parse("tel:" + phone)));
        }
    }
}
