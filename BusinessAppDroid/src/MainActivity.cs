/*
 * Hosts the Xamarin.Forms app on Android and turns the hardware Back key into a double-press exit.
 * OnCreate initializes Essentials, Forms and InitServices before loading App. Back presses go to
 * exit, which asks IsMainPage whether DefaultConfig.TmpWebURL is one of the tab routes under
 * DefaultConfig.WebURL. On a main page, the first press sets the static isExit flag and mHandler
 * clears it after one second; a second press within that window sends the Home intent. Permission
 * results are forwarded to Essentials and Plugin.Permissions, and request code 1011 reports its
 * outcome through PhotoService.actionBack.
 */
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Framework.Droid;
using Xamarin.Forms;
using System;
using Android.Views;
using Android.Widget;
using BusinessApp.Config;

namespace BusinessApp.Droid
{
    [Activity(Label = "优选商城", Icon = "@mipmap/icon", Theme = "@style/MainTheme", MainLauncher = false, ConfigurationChanges = ConfigChanges.ScreenSize | ConfigChanges.Orientation, LaunchMode = LaunchMode.SingleTask)]
    public class MainActivity : global::Xamarin.Forms.Platform.Android.FormsAppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The tab bar and toolbar layouts are assigned before base.OnCreate and
            // LoadApplication run.
            TabLayoutResource = Resource.Layout.Tabbar;
            ToolbarResource = Resource.Layout.Toolbar;


            base.OnCreate(savedInstanceState);

            Xamarin.Essentials.Platform.Init(this, savedInstanceState);
            global::Xamarin.Forms.Forms.Init(this, savedInstanceState);
            InitServices.Init();
            LoadApplication(new App());
        }

        public override void OnRequestPermissionsResult(int requestCode, string[] permissions, [GeneratedEnum] Android.Content.PM.Permission[] grantResults)
        {
            Xamarin.Essentials.Platform.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            Plugin.Permissions.PermissionsImplementation.Current.OnRequestPermissionsResult(requestCode, permissions, grantResults);
            base.OnRequestPermissionsResult(requestCode, permissions, grantResults);

            if (requestCode == 1011)
            {
                // Only a single granted result counts as allowed; an empty array, several results
                // or a denial all report false.
                if (grantResults.Length == 1 && grantResults[0] == Android.Content.PM.Permission.Granted)
                {
                    Console.WriteLine("允许");
                    Framework.Droid.Services.PhotoService.actionBack?.Invoke(true);
                }
                else
                {
                    Console.WriteLine("拒绝");
                    Framework.Droid.Services.PhotoService.actionBack?.Invoke(false);
                }
            }
        }

        protected override void OnSaveInstanceState(Bundle outState)
        {
            base.OnSaveInstanceState(outState);
        }

        public override bool OnKeyDown(Keycode keyCode, KeyEvent e)
        {

            if (keyCode == Keycode.Back)
            {
                exit();
                // Base is not called for Back, so the default handling that would finish the
                // activity is skipped.
                return false;
            }

            return base.OnKeyDown(keyCode, e);
        }



        /// <summary>
        /// 双击退出程序
        /// </summary>
        public static bool isExit = false;

        public void exit()
        {
            if (!isExit)
            {
                Console.WriteLine(DefaultConfig.TmpWebURL);
                if (IsMainPage())
                {
                    isExit = true;
                    // The first press on a main page passes false to backAction, while other pages
                    // pass true and leave isExit unset.
                    Framework.Droid.Services.OnlyAndroidServices.AndroidBackPressed.Instance().backAction?.Invoke(false);
                    Toast.MakeText(this, "再按一次退出程序", ToastLength.Short).Show();
                    // The empty message reaches mHandler after 1000 ms and clears isExit, so the
                    // second press must come within about one second.
                    mHandler.SendMessageDelayed(new Message(), 1000);
                }
                else
                {
                    Framework.Droid.Services.OnlyAndroidServices.AndroidBackPressed.Instance().backAction?.Invoke(true);
                }
            }
            else
            {
                isExit = false;
                // The Home screen is launched rather than finishing the activity, which moves the
                // app to the background.
                var intent = new Android.Content.Intent(Android.Content.Intent.ActionMain);
                intent.SetFlags(Android.Content.ActivityFlags.NewTask);
                intent.AddCategory(Android.Content.Intent.CategoryHome);
                StartActivity(intent);

            }
        }



        /// <summary>
        /// 判断是否是主界面
        /// </summary>
        bool IsMainPage()
        {
            // These are exact string matches, so a route with any other query, such as
            // "#/Home?x=1", is not treated as a main page.
            if ((DefaultConfig.TmpWebURL == $"{DefaultConfig.WebURL}#/Home") || (DefaultConfig.TmpWebURL == $"{DefaultConfig.WebURL}#/Category") || (DefaultConfig.TmpWebURL == $"{DefaultConfig.WebURL}#/ShoppingCart") || (DefaultConfig.TmpWebURL == $"{DefaultConfig.WebURL}#/Mine") || DefaultConfig.TmpWebURL == $"{DefaultConfig.WebURL}#/Home?source=APP")
            {
                return true;
            }
            return false;
        }

        Handler mHandler = new Handler(obj =>
         {
             isExit = false;
         });
    }
}
