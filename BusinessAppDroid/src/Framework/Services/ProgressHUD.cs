/*
 * Shows one ProgressDialog: show creates it only when none is open, so repeated calls keep the
 * first status; progress is unused.
 */
using Android.App;
using Framework.Services;
using Xamarin.Essentials;

namespace Framework.Droid.Services
{
    public class ProgressHUD : IProgressHUD
    {
        ProgressDialog dialog;

        public void show(string status, float progress)
        {
            if (dialog == null)
                dialog = ProgressDialog.Show(Platform.CurrentActivity, "", status);
        }

        public void dismiss()
        {
            dialog?.Dismiss();
            dialog = null;
        }
    }
}
