/*
 * Launcher activity that at once starts MainActivity and finishes; NoHistory keeps it off the back
 * stack, so going back from the main screen does not return here.
 */
using Android.App;
using Android.Content;
using Android.OS;

namespace BusinessApp.Droid
{
    [Activity(Label = "优选商城", Icon = "@mipmap/icon", Theme = "@style/MainTheme", MainLauncher = true, NoHistory = true)]
    public class SplashActivity : Activity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            StartActivity(new Intent(this, typeof(MainActivity)));
            Finish();
        }
    }
}
