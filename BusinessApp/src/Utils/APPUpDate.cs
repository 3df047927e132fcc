/*
 * Checks the server for a newer app version and, if one exists, prompts the user and opens the
 * download link for the current platform. CheckUpDateAsync sends a signed request and compares the
 * returned version for this platform with the installed one, segment by segment. A forced update
 * always prompts. An optional update prompts only when its version differs from the one stored by
 * the previous check. GoToUpdate switches back to the main thread before opening the link.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using BusinessApp.Config;
using BusinessApp.Model;
using Framework.Extensions;
using Framework.Services;
using Xamarin.Forms;

namespace BusinessApp.Utils
{
    public class APPUpDate
    {
        public static async Task CheckUpDateAsync()
        {
            var model = new BaseRequestModel<string>();
            model.ApiName = APIPath.UpDate;
            model.Token = "00000000-0000-0000-0000-000000000000";
            model.Data = "";
            // Sign is computed after every other field is set, because MakeSign hashes them.
            model.Sign = model.MakeSign();
            // Post is wrapped in Task.Run to keep it off the calling thread.
            var result = await Task.Run(() => 
            {
                return new HttpHelper().Post<BaseRequestModel<string>, APIResult<UpDateModel>>(APIPath.UpDate.ToServerPath(), model);
            });
            // A missing response or payload ends the check silently and leaves the stored version
            // unchanged.
            if (result == null || result.Data == null) return;
            Console.WriteLine(result.ToJson());
            //苹果版本 Ios  安卓版本  Android
            string version = "";
            //是否发现新版本
            bool IsNewVersion = false;
            if (Device.RuntimePlatform == Device.Android)
                version = result.Data.AndroidNo;
            else
                version = result.Data.IosNo;

            string[] newNo = version.Split('.');
            string[] curNo = DefaultConfig.CurrentVersion.Split('.');
            if (newNo.Length > curNo.Length)
            {
                //位数不足的按 0 比较
                Array.Resize(ref curNo, newNo.Length);
            }
            // Compares from the most significant segment, and the first unequal segment decides:
            // 1.3 against 1.2.9 stops at 3 > 2 and marks an update. When the server string has
            // fewer segments, extra local segments are ignored, so 1.2 against 1.2.5 reports none.
            for (int i = 0; i < newNo.Length; i++)
            {
                if (newNo[i].ToInt() > curNo[i].ToInt())
                {
                    Console.WriteLine("有新版本需要更新");
                    IsNewVersion = true;
                    break;
                }
                else if (newNo[i].ToInt() < curNo[i].ToInt())
                {
                    break;
                }
            }
            string appVersion = "NeedUpateVersion";
            var localVersion = DependencyService.Get<IStorageService>().Get<string>(appVersion);
            // The non-short-circuit & evaluates both sides. A forced update alerts on every check,
            // whatever version is stored.
            if (result.Data.IsUpdate & IsNewVersion)
            {
                var alert = Application.Current.MainPage.DisplayAlert("提示", "有新版本发布了，为不影响使用，请前往更新！", "前往");
                // The continuation runs after the alert closes, possibly off the main thread,
                // which is why GoToUpdate marshals itself.
                await alert.ContinueWith((arg) => { GoToUpdate(result.Data); });
            }
            else
            {
                if (IsNewVersion)
                {
                    // An optional update alerts once per version: the same version number seen on
                    // the previous check is skipped.
                    if (version != localVersion)
                    {

                        var alert = Application.Current.MainPage.DisplayAlert("提示", "有新版本发布了，为不影响使用，请前往更新！", "前往");
                        await alert.ContinueWith((arg) => { GoToUpdate(result.Data); });
                    }
                }
            }
            // Stored after every completed check, even when no update exists, so the next optional
            // prompt compares against it.
            DependencyService.Get<IStorageService>().Save(appVersion, version);
        }

        static void GoToUpdate(UpDateModel model)
        {
            Device.BeginInvokeOnMainThread(() =>
            {
                switch (Device.RuntimePlatform)
                {
                    case Device.iOS:
                        DependencyService.Get<IDeviceInfoServices>().OpenUrl(model.IosUrl);
                        break;
                    case Device.Android:
                        DependencyService.Get<IDeviceInfoServices>().OpenUrl(model.AndroidUrl);
                        break;
                    // Other platforms open nothing.
                    default:
                        break;
                }
            });
        }
    }
}
