/*
 * Plays the phone through start-up, network loss and the back key, then checks what the screen
 * shows and what the phone printed. The splash image covers the web view until a later load clears
 * it, and a failed load or a lost network swaps in the offline view, whose button reloads. Back
 * moves within the web view's history, and on a main tab it needs a second press to go home. The
 * last test checks that permission answers reach PhotoService.actionBack, first false and then
 * true.
 */
using Framework.Droid.Services;
using Xunit;

namespace BusinessApp.Tests
{
    public class PhoneTests
    {
        [Fact]
        public void Start_ShowsTheSplashOverTheWebView_ThenTheWebViewAfterTheFirstReload()
        {
            var phone = new Device.Phone("http://127.0.0.1:9/api/");
            phone.Start();
            Assert.True(phone.WaitFor("page: https://shop.example/#/Home?source=APP loaded"));
            Assert.Equal(new[] { "web view https://shop.example/#/Home?source=APP", "image splash" }, phone.Screen());

            phone.Type("screen");
            // Once the typed command has run to idle, the page has loaded a second time and the
            // splash is gone.
            Assert.Equal(2, phone.Shown.Count(s => s.StartsWith("page:")));
            Assert.Equal(new[] { "web view https://shop.example/#/Home?source=APP" }, phone.Screen());
            Assert.Contains("permission request: android.permission.WRITE_EXTERNAL_STORAGE", phone.Shown);
        }

        [Fact]
        public void LoadError_ShowsTheOfflineView_AndItsButtonReloads()
        {
            var phone = new Device.Phone("http://127.0.0.1:9/api/");
            // The network goes off before start, so the first load fails.
            phone.Type("net off");
            phone.Start();
            phone.Type("screen");
            Assert.Equal(new[] { "image no_network", "text 连接不到网络", "button 重新加载" }, phone.Screen());

            var loads = phone.Shown.Count(s => s.StartsWith("page:"));
            phone.Type("tap 重新加载");
            // Each tap reloads exactly once, and the failed load still dismisses the progress
            // dialog.
            Assert.Equal(loads + 1, phone.Shown.Count(s => s.StartsWith("page:")));
            Assert.Contains("progress dialog: dismissed", phone.Shown);

            // A load can fail while the phone stays online (the shop's server is down): the network
            // comes back here with no connectivity change, and the next tap shows the page.
            Plugin.Connectivity.CrossConnectivity.Current = new Plugin.Connectivity.Connectivity();
            Plugin.Connectivity.CrossConnectivity.Current.Switch(true);
            phone.Type("tap 重新加载");
            Assert.Equal(new[] { "web view https://shop.example/#/Home?source=APP" }, phone.Screen());
        }

        [Fact]
        public void NetworkLost_ShowsTheOfflineView_AndItsReturnReloadsOnce()
        {
            var phone = Helpers.StartApp();
            phone.Type("net off");
            Assert.Equal(new[] { "image no_network", "text 连接不到网络", "button 重新加载" }, phone.Screen());

            var loads = phone.Shown.Count;
            // Two connectivity events in a row must give only one reload.
            phone.Type("net on");
            phone.Type("net on");
            Assert.Equal(new[] { "page: https://shop.example/#/Home?source=APP loaded" }, phone.Shown.Skip(loads).Where(s => s.StartsWith("page:")));
            Assert.Equal(new[] { "web view https://shop.example/#/Home?source=APP" }, phone.Screen());
        }

        [Fact]
        public void Back_OnAnInnerPage_GoesBackInTheWebView()
        {
            var phone = Helpers.StartApp();
            phone.Type("go https://shop.example/#/Goods?id=5");
            phone.Type("back");

            // On an inner page, back returns to the previous history entry without a toast.
            Assert.Equal("page: https://shop.example/#/Home?source=APP loaded", phone.Shown.Last(s => s.StartsWith("page:")));
            Assert.DoesNotContain(phone.Shown, s => s.StartsWith("toast:"));
        }

        [Fact]
        public void Back_OnAMainTab_ToastsFirst_ThenGoesHomeWithinASecond()
        {
            var phone = Helpers.StartApp();
            phone.Type("go https://shop.example/#/Mine");
            phone.Type("back");
            Assert.Contains("toast: 再按一次退出程序", phone.Shown);
            // The first back on a main tab only toasts and stays on the page.
            Assert.Equal("page: https://shop.example/#/Mine loaded", phone.Shown.Last(s => s.StartsWith("page:")));

            // A second back sends the HOME intent, which the phone prints because no activity of
            // the app matches it.
            phone.Type("back");
            Assert.Contains("intent: android.intent.action.MAIN android.intent.category.HOME", phone.Shown);
        }

        [Fact]
        public void PermissionAnswer_1011_ReachesActionBack_TrueOnlyWhenGranted()
        {
            var answers = new List<bool>();
            var phone = Helpers.StartApp();
            // The hook is set after start, so only the answers typed below are recorded.
            PhotoService.actionBack = answers.Add;
            // Deny answers the request made at start-up, and starting the app again gives a second
            // request for allow to answer.
            phone.Type("deny");
            phone.Start();
            phone.Type("allow");

            Assert.Equal(new[] { false, true }, answers);
        }
    }
}
