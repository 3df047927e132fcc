// Stand-in for the Android side of Xamarin.Forms, Xamarin.Essentials and Plugin.Permissions: only
// the members that the app calls. Forms' own renderers are replaced by the phone's screen
// (stubs/Device) and by a web view that navigates without a network of its own.
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init(Context activity, Bundle bundle)
        {
            Device.PlatformServices = new AndroidPlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }

        class SystemResourcesProvider : ISystemResourcesProvider
        {
            public IResourceDictionary GetSystemResources() => new ResourceDictionary();
        }

        class AndroidPlatformServices : IPlatformServices
        {
            public string RuntimePlatform => Device.Android;
            /// <summary>
            /// Always false in this stub, so Forms runs callbacks inline on any thread, where Forms
            /// on Android reports whether the caller is off the main thread.
            /// </summary>
            public bool IsInvokeRequired => false;
            public OSAppTheme RequestedTheme => OSAppTheme.Light;
            public void BeginInvokeOnMainThread(Action action) => Looper.MainLooper.Post(action);
            public Assembly[] GetAssemblies() => AppDomain.CurrentDomain.GetAssemblies();
            /// <summary>
            /// Every named size is 14 here, where Forms on Android gives each NamedSize its own
            /// value.
            /// </summary>
            public double GetNamedSize(NamedSize size, Type targetElementType, bool useOldSizes) => 14;
            public Color GetNamedColor(string name) => Color.Default;
            public SizeRequest GetNativeSize(VisualElement view, double widthConstraint, double heightConstraint) => new SizeRequest();
            public void StartTimer(TimeSpan interval, Func<bool> callback) =>
                Task.Delay(interval).ContinueWith(t => Looper.MainLooper.Post(() => { if (callback()) StartTimer(interval, callback); }));
            public void OpenUriAction(Uri uri) => Android.App.Application.Context.StartActivity(new Intent(Intent.ActionView, Android.Net.Uri.Parse(uri.ToString())));
            public void QuitApplication() { }
            /// <summary>
            /// Tickers, hashes, streams and isolated storage throw in this stub, where Forms on
            /// Android implements them.
            /// </summary>
            public Ticker CreateTicker() => throw new NotSupportedException();
            public string GetHash(string input) => throw new NotSupportedException();
            public string GetMD5Hash(string input) => throw new NotSupportedException();
            public Task<System.IO.Stream> GetStreamAsync(Uri uri, CancellationToken cancellationToken) => throw new NotSupportedException();
            public IIsolatedStorageFile GetUserStoreForApplication() => throw new NotSupportedException();
        }
    }
}

namespace Xamarin.Forms.Platform.Android
{
    /// <summary>
    /// Derives from Activity here, where the Forms class derives from AppCompatActivity.
    /// </summary>
    public class FormsAppCompatActivity : Activity
    {
        static readonly object alerts = new object();

        public static int TabLayoutResource { get; set; }
        public static int ToolbarResource { get; set; }

        /// <summary>Shows the app's page: its web views get the stand-in, its alerts the phone's dialog.</summary>
        protected void LoadApplication(Xamarin.Forms.Application application)
        {
            var page = application.MainPage;
            page.IsPlatformEnabled = true;
            MessagingCenter.Unsubscribe<Page, AlertArguments>(alerts, Page.AlertSignalName);
            // Each alert is answered at once: the phone prints it and taps Accept, or Cancel if
            // there is none, instead of waiting on a dialog as Forms does.
            MessagingCenter.Subscribe<Page, AlertArguments>(alerts, Page.AlertSignalName, (sender, alert) =>
            {
                Show($"alert: {alert.Title} {alert.Message} [{alert.Accept ?? alert.Cancel}]");
                Show($"tap: {alert.Accept ?? alert.Cancel}");
                alert.SetResult(alert.Accept != null);
            });
            Attach(page);
            page.SendAppearing();
            application.SendStart();
        }

        void Attach(Element element)
        {
            if (element is Xamarin.Forms.WebView web)
                new WebViewStandIn(this, web);
            foreach (var child in ((IElementController)element).LogicalChildren)
                Attach(child);
        }
    }

    /// <summary>
    /// The web view on the phone: each address opens with Navigating, then Navigated, a success
    /// while the phone is online and a failure while it is not; it keeps the back history and
    /// shows each script that the app injects.
    /// </summary>
    public class WebViewStandIn
    {
        readonly Context context;
        readonly Xamarin.Forms.WebView web;
        readonly List<string> history = new List<string>();

        /// <summary>The web view last shown.</summary>
        public static WebViewStandIn Current { get; private set; }

        public string Url => history.Count > 0 ? history[history.Count - 1] : null;

        public WebViewStandIn(Context context, Xamarin.Forms.WebView web)
        {
            this.context = context;
            this.web = web;
            Current = this;
            web.ReloadRequested += (s, e) => Load(history[history.Count - 1], WebNavigationEvent.Refresh);
            web.GoBackRequested += (s, e) =>
            {
                if (history.Count < 2) return;
                history.RemoveAt(history.Count - 1);
                Load(history[history.Count - 1], WebNavigationEvent.Back);
            };
            web.EvalRequested += (s, e) => context.Show("script: " + e.Script);
            Go(((UrlWebViewSource)web.Source).Url);
        }

        /// <summary>The page navigates to url: a link, or a bridge address from the page's script.</summary>
        public void Go(string url) => Load(url, WebNavigationEvent.NewPage);

        void Load(string url, WebNavigationEvent navigationEvent) => Looper.MainLooper.Post(() =>
        {
            var navigating = new WebNavigatingEventArgs(navigationEvent, web.Source, url);
            web.SendNavigating(navigating);
            if (navigating.Cancel) return;
            if (navigationEvent == WebNavigationEvent.NewPage) history.Add(url);
            Looper.MainLooper.Post(() =>
            {
                var online = Plugin.Connectivity.CrossConnectivity.Current.IsConnected;
                context.Show($"page: {url} {(online ? "loaded" : "failed")}");
                web.SendNavigated(new WebNavigatedEventArgs(navigationEvent, web.Source, url, online ? WebNavigationResult.Success : WebNavigationResult.Failure));
            });
        });
    }
}

namespace Xamarin.Essentials
{
    public static class Platform
    {
        public static Activity CurrentActivity { get; private set; }

        public static void Init(Activity activity, Bundle bundle) => CurrentActivity = activity;

        /// <summary>
        /// Empty in this stub, so no pending Essentials permission request is ever completed from
        /// here.
        /// </summary>
        public static void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }
}

namespace Plugin.Permissions
{
    public class PermissionsImplementation
    {
        public static PermissionsImplementation Current { get; } = new PermissionsImplementation();

        public void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
    }
}
