/*
 * Tests the app's update check from start to finish. Each test serves a JSON version record from a
 * local API on port 5924, launches the app against it and watches what the phone shows. A newer
 * version should alert and open its download address only once, a forced update should alert at
 * every start, and a same or older version or a changed signing key should show nothing.
 */
using BusinessApp.Model;
using Xunit;

namespace BusinessApp.Tests
{
    public class UpdateTests
    {
        const string Alert = "alert: 提示 有新版本发布了，为不影响使用，请前往更新！ [前往]";
        const string Api = "http://127.0.0.1:5924/api/";

        /// <summary>
        /// Each caller disposes the returned listener, because every test binds the same port.
        /// </summary>
        static System.Net.HttpListener Serve(string androidNo, bool isUpdate = false)
        {
            var file = Path.GetTempFileName();
            File.WriteAllText(file, $"{{\"IsUpdate\":{(isUpdate ? "true" : "false")},\"AndroidNo\":\"{androidNo}\",\"AndroidUrl\":\"https://shop.example/app.apk\"}}");
            return UpdateApi.Server.Start(5924, file);
        }

        [Fact]
        public void NewerVersion_AlertsAndOpensItsAddress_OncePerVersion()
        {
            using var api = Serve("1.1");
            var phone = Helpers.StartApp(Api);
            Assert.True(phone.WaitFor("intent: android.intent.action.VIEW https://shop.example/app.apk"));
            Assert.Contains(Alert, phone.Shown);

            phone.Start();
            // A second start within 1.5 seconds must not repeat the alert for version 1.1.
            Assert.False(phone.Until(() => phone.Shown.Count(s => s == Alert) > 1, 1500));
        }

        [Fact]
        public void IsUpdate_AlertsAtEveryStart()
        {
            using var api = Serve("2.0", isUpdate: true);
            var phone = Helpers.StartApp(Api);
            Assert.True(phone.WaitFor(Alert));

            phone.Start();
            // With IsUpdate true the restart shows the alert again, so the count reaches 2.
            Assert.True(phone.Until(() => phone.Shown.Count(s => s == Alert) == 2, 5000));
        }

        [Fact]
        public void SameOrOlderVersion_OrAWrongSign_ShowNothing()
        {
            foreach (var version in new[] { "1.0", "0.9" })
                using (Serve(version))
                    Assert.False(Helpers.StartApp(Api).WaitFor("alert:", 1500));

            // Key is shared static state, so the finally block restores it for later tests.
            var key = SignHelper.Key;
            using var api = Serve("1.1");
            try
            {
                SignHelper.Key = "another key";
                Assert.False(Helpers.StartApp(Api).WaitFor("alert:", 1500));
            }
            finally { SignHelper.Key = key; }
        }
    }
}
