// The stand-in phone: Android can't be had here, so this plays it. It is the application Context
// of stubs/Android: a display of 1080x1920 px at density 3, the manifest's package and versionName,
// preferences kept while it runs, external storage in a temporary folder, the permissions that the
// user allowed. It runs the main Looper, starts the activities that intents name, and prints what
// the screen would show: toasts, intents to other apps, dialogs, alerts, permission requests,
// pages and injected scripts.
using System.Xml.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Util;
using Plugin.Connectivity;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace Device
{
    public class Phone : Context
    {
        readonly List<string> shown = new List<string>();
        readonly Dictionary<string, Preferences> preferences = new Dictionary<string, Preferences>();
        readonly HashSet<string> granted = new HashSet<string>();
        readonly XElement manifest = XDocument.Load(Path.Combine(AppContext.BaseDirectory, "Properties", "AndroidManifest.xml")).Root;
        Activity top, asking;
        string[] asked;
        int askCode;

        /// <param name="api">the update API's address (APIPath.BaseAPI), or null to leave it</param>
        public Phone(string api = null)
        {
            Looper.MainLooper = new Looper();
            CrossConnectivity.Current = new Connectivity();
            if (api != null) BusinessApp.Utils.APIPath.BaseAPI = api;
            Android.OS.Environment.ExternalStorageDirectory = new Java.IO.File(Directory.CreateTempSubdirectory("phone").FullName);
            Android.App.Application.Context = this;
        }

        public IReadOnlyList<string> Shown { get { lock (shown) return shown.ToList(); } }

        public override string PackageName => (string)manifest.Attribute("package");
        public override Resources Resources { get; } = new Resources { DisplayMetrics = new DisplayMetrics { WidthPixels = 1080, HeightPixels = 1920, Density = 3, Xdpi = 480, Ydpi = 480 } };
        public override PackageManager PackageManager => new PackageManager { Info = new PackageInfo { VersionName = (string)manifest.Attribute(XName.Get("versionName", "http://schemas.android.com/apk/res/android")) } };
        public override Permission CheckSelfPermission(string permission) => granted.Contains(permission) ? Permission.Granted : Permission.Denied;
        /// <summary>
        /// Preferences live in memory only and are lost with the process, where Android keeps them
        /// in a file.
        /// </summary>
        public override ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) =>
            preferences.TryGetValue(name, out var p) ? p : preferences[name] = new Preferences();

        public override void Show(string text)
        {
            lock (shown) shown.Add(text);
            Console.WriteLine(text);
        }

        public override void StartActivity(Intent intent)
        {
            var type = intent.Component ?? (intent.ClassName == null ? null : Find(a => a.Name == intent.ClassName));
            if (type == null)
            {
                // An intent naming no activity of the app is only printed here, where Android
                // would start another app that handles it or throw ActivityNotFoundException.
                Show($"intent: {intent.Action} {intent.Data}{intent.Category}");
                return;
            }
            Looper.MainLooper.Post(() =>
            {
                var activity = Activity.Create(type, intent);
                if (!activity.IsFinishing) top = activity;
            });
        }

        /// <summary>
        /// No system dialog appears: the request waits for a typed allow or deny, and a newer
        /// request replaces one still unanswered.
        /// </summary>
        public override void RequestPermissions(Activity activity, string[] permissions, int requestCode)
        {
            (asking, asked, askCode) = (activity, permissions, requestCode);
            Show("permission request: " + string.Join(", ", permissions));
        }

        /// <summary>The launcher starts the app's MainLauncher activity.</summary>
        public void Start() => StartActivity(new Intent(this, Find(a => a.MainLauncher)));

        static Type Find(Func<ActivityAttribute, bool> match) =>
            typeof(BusinessApp.Droid.MainActivity).Assembly.GetTypes().FirstOrDefault(t => t.GetCustomAttributes(typeof(ActivityAttribute), false).FirstOrDefault() is ActivityAttribute a && match(a));

        /// <summary>Runs one typed command, then what it sets off until the phone is idle.</summary>
        public void Type(string line)
        {
            Until(() => false, 0);
            Do(line);
            Until(() => false, 0);
        }

        /// <summary>Runs the main thread until done() or, with no deadline, until it is idle for 100 ms.</summary>
        public bool Until(Func<bool> done, int timeoutMs = 10000)
        {
            var deadline = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!done())
                if (!Step(100) && DateTime.Now > deadline) return false;
            return true;
        }

        public bool Step(int timeoutMs)
        {
            try { return Looper.MainLooper.RunOne(timeoutMs); }
            catch (Exception e) { Show("crash: " + e); return true; }
        }

        public void Do(string line)
        {
            var words = line.Trim().Split(' ', 2);
            var arg = words.Length > 1 ? words[1] : "";
            switch (words[0])
            {
                case "back": top?.OnKeyDown(Android.Views.Keycode.Back, new Android.Views.KeyEvent()); break;
                case "go": WebViewStandIn.Current?.Go(arg); break;
                case "net": CrossConnectivity.Current.Switch(arg == "on"); break;
                case "allow":
                case "deny": Answer(words[0] == "allow"); break;
                case "tap": (Visible().OfType<Button>().FirstOrDefault(b => b.Text == arg) as IButtonController)?.SendClicked(); break;
                case "screen":
                    foreach (var view in Screen()) Show("  " + view);
                    break;
                default: Show("commands: back, go URL, net off, net on, allow, deny, tap TEXT, screen, quit"); break;
            }
        }

        void Answer(bool allow)
        {
            if (asking == null) return;
            var (activity, permissions) = (asking, asked);
            asking = null;
            if (allow) granted.UnionWith(permissions);
            activity.OnRequestPermissionsResult(askCode, permissions, permissions.Select(p => allow ? Permission.Granted : Permission.Denied).ToArray());
        }

        /// <summary>What the app's visible views show, back to front.</summary>
        public IEnumerable<string> Screen() => Visible().Select(Describe).Where(d => d != null);

        IEnumerable<Element> Visible() => Visible(Xamarin.Forms.Application.Current?.MainPage);

        static IEnumerable<Element> Visible(Element element)
        {
            if (element == null || element is VisualElement v && !v.IsVisible) yield break;
            yield return element;
            foreach (var child in ((IElementController)element).LogicalChildren)
                foreach (var e in Visible(child)) yield return e;
        }

        static string Describe(Element e) => e switch
        {
            Button b => $"button {b.Text}",
            Label l => $"text {l.Text}",
            Image i => $"image {(i.Source as FileImageSource)?.File}",
            Xamarin.Forms.WebView => $"web view {WebViewStandIn.Current?.Url}",
            _ => null
        };

        class Preferences : ISharedPreferences, ISharedPreferencesEditor
        {
            readonly Dictionary<string, string> values = new Dictionary<string, string>();
            public string GetString(string key, string defValue) => values.TryGetValue(key, out var v) ? v : defValue;
            public ISharedPreferencesEditor Edit() => this;
            /// <summary>
            /// Writes at once, where an Android editor holds changes until Apply or Commit, so
            /// Apply has nothing left to do here.
            /// </summary>
            public ISharedPreferencesEditor PutString(string key, string value) { values[key] = value; return this; }
            public void Apply() { }
        }
    }
}
