/*
 * Saves an image from a URL into the public Pictures folder once write-external-storage permission
 * is held. Without it, the request is parked in the static actionBack and permission is asked for
 * with request code 1011; the permission-result handler must then call actionBack with the
 * outcome. Save downloads the bytes, writes them under a timestamped name and always answers
 * through action with an FWResultModel<string>: Code 1 and the file path on success, Code 0 and
 * the exception message on failure.
 */
using System;
using System.IO;
using System.Net.Http;
using Android;
using Android.Content.PM;
using Framework.Model;
using Framework.Services;
using Xamarin.Essentials;

namespace Framework.Droid.Services
{
    public class PhotoService : IPhotoService
    {
        /// <summary>
        /// 存储权限申请结果（请求码 1011），由 MainActivity 回调
        /// </summary>
        public static Action<bool> actionBack;

        static readonly HttpClient client = new HttpClient();

        public void SavePhoto(string url, Action<object> action)
        {
            var activity = Platform.CurrentActivity;
            if (activity.CheckSelfPermission(Manifest.Permission.WriteExternalStorage) == Permission.Granted)
            {
                Save(url, action);
                return;
            }

            // Only one pending request is kept; a second call before the answer replaces the
            // first, whose action is then never called.
            actionBack = granted =>
            {
                if (granted)
                    Save(url, action);
                else
                    action(new FWResultModel<string> { Code = 0, Message = "Storage permission is denied" });
            };
            activity.RequestPermissions(new[] { Manifest.Permission.WriteExternalStorage }, 1011);
        }

        /// <summary>
        /// 下载图片，保存到相册（Pictures）
        /// </summary>
        async void Save(string url, Action<object> action)
        {
            var result = new FWResultModel<string>();
            try
            {
                var bytes = await client.GetByteArrayAsync(url);
                var dir = Android.OS.Environment.GetExternalStoragePublicDirectory(Android.OS.Environment.DirectoryPictures).AbsolutePath;
                Directory.CreateDirectory(dir);
                // The millisecond timestamp keeps names distinct between successive saves.
                var path = Path.Combine(dir, $"IMG_{DateTime.Now:yyyyMMddHHmmssfff}.jpg");
                File.WriteAllBytes(path, bytes);
                result.Code = 1;
                result.Message = "保存成功";
                result.Data = path;
            }
            catch (Exception e)
            {
                result.Message = e.Message;
            }
            action(result);
        }
    }
}
