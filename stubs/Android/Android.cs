// Stand-in for Mono.Android (Android can't be had here): only the members that the app calls.
// The stand-in phone (stubs/Device) is the application Context behind them: it answers the
// Context calls, runs the main Looper and shows what these calls would put on the screen.
using System;
using System.Collections.Concurrent;
using System.Threading;
using System.Threading.Tasks;
using Android.Content;
using Android.Content.PM;
using Android.OS;

namespace Android
{
    public static class Manifest
    {
        public static class Permission
        {
            public const string WriteExternalStorage = "android.permission.WRITE_EXTERNAL_STORAGE";
        }
    }
}

namespace Android.App
{
    [AttributeUsage(AttributeTargets.Class)]
    public class ActivityAttribute : Attribute
    {
        public string Label, Icon, Theme, Name;
        public bool MainLauncher, NoHistory, Exported;
        public ConfigChanges ConfigurationChanges;
        public LaunchMode LaunchMode;
    }

    public static class Application
    {
        /// <summary>The phone (stubs/Device) sets it before it starts the app.</summary>
        public static Context Context { get; set; }
    }

    public class Activity : Context
    {
        public Intent Intent { get; set; }
        public bool IsFinishing { get; private set; }

        protected internal virtual void OnCreate(Bundle savedInstanceState) { }
        protected virtual void OnSaveInstanceState(Bundle outState) { }
        public virtual void OnRequestPermissionsResult(int requestCode, string[] permissions, Permission[] grantResults) { }
        public virtual bool OnKeyDown(Android.Views.Keycode keyCode, Android.Views.KeyEvent e) => false;
        /// <summary>
        /// In this stub it only marks the activity as finishing, unlike Android, which also
        /// destroys the activity and removes it from the back stack.
        /// </summary>
        public void Finish() => IsFinishing = true;
        public void RequestPermissions(string[] permissions, int requestCode) => Application.Context.RequestPermissions(this, permissions, requestCode);

        /// <summary>Stand-in: the phone creates the activity that an intent names.</summary>
        public static Activity Create(Type type, Intent intent)
        {
            var activity = (Activity)Activator.CreateInstance(type);
            activity.Intent = intent;
            activity.OnCreate(null);
            return activity;
        }
    }

    public class ProgressDialog
    {
        Context context;

        public static ProgressDialog Show(Context context, string title, string message)
        {
            context.Show("progress dialog: shown " + message);
            return new ProgressDialog { context = context };
        }

        public void Dismiss() => context.Show("progress dialog: dismissed");
    }
}

namespace Android.Content
{
    public class Context
    {
        public virtual string PackageName => Android.App.Application.Context.PackageName;
        public virtual Android.Content.Res.Resources Resources => Android.App.Application.Context.Resources;
        public virtual PackageManager PackageManager => Android.App.Application.Context.PackageManager;
        public virtual void StartActivity(Intent intent) => Android.App.Application.Context.StartActivity(intent);
        public virtual Permission CheckSelfPermission(string permission) => Android.App.Application.Context.CheckSelfPermission(permission);
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => Android.App.Application.Context.GetSharedPreferences(name, mode);

        /// <summary>Stand-in: the phone asks the user (Activity.RequestPermissions).</summary>
        public virtual void RequestPermissions(Android.App.Activity activity, string[] permissions, int requestCode) => Android.App.Application.Context.RequestPermissions(activity, permissions, requestCode);

        /// <summary>Stand-in: the phone shows a toast, a dialog or a page's script.</summary>
        public virtual void Show(string text) => Android.App.Application.Context.Show(text);
    }

    public class Intent
    {
        public const string ActionMain = "android.intent.action.MAIN";
        public const string ActionView = "android.intent.action.VIEW";
        public const string ActionDial = "android.intent.action.DIAL";
        public const string CategoryHome = "android.intent.category.HOME";

        public string Action { get; }
        public Android.Net.Uri Data { get; }
        public string Category { get; private set; }
        /// <summary>The activity class that the intent starts, by type or by name.</summary>
        public Type Component { get; }
        public string ClassName { get; private set; }
        /// <summary>Stand-in: what another app hands back with the intent.</summary>
        public object Extra { get; set; }

        public Intent() { }
        public Intent(string action, Android.Net.Uri data = null) { Action = action; Data = data; }
        /// <summary>
        /// The context is ignored in this stub; Android takes the package name for the component
        /// from it.
        /// </summary>
        public Intent(Context context, Type type) { Component = type; }

        /// <summary>
        /// Flags are ignored in this stub, unlike Android, which sets them on the intent.
        /// </summary>
        public Intent SetFlags(ActivityFlags flags) => this;
        public Intent AddCategory(string category) { Category = category; return this; }
        public Intent SetClassName(string packageName, string className) { ClassName = className; return this; }
    }

    [Flags]
    public enum ActivityFlags { NewTask = 0x10000000 }

    public enum FileCreationMode { Private = 0 }

    public interface ISharedPreferences
    {
        string GetString(string key, string defValue);
        ISharedPreferencesEditor Edit();
    }

    public interface ISharedPreferencesEditor
    {
        ISharedPreferencesEditor PutString(string key, string value);
        void Apply();
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 0x80, ScreenSize = 0x400 }

    public enum LaunchMode { SingleTask = 2 }

    public enum Permission { Denied = -1, Granted = 0 }

    public class PackageInfo
    {
        public string VersionName { get; set; }
    }

    public class PackageManager
    {
        public PackageInfo Info { get; set; }

        /// <summary>
        /// Ignores the package name and flags in this stub and returns Info; Android looks the
        /// package up and throws NameNotFoundException for an unknown one.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, int flags) => Info;
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; set; }
    }
}

namespace Android.Util
{
    public class DisplayMetrics
    {
        public int WidthPixels { get; set; }
        public int HeightPixels { get; set; }
        public float Density { get; set; }
        public float Xdpi { get; set; }
        public float Ydpi { get; set; }
    }
}

namespace Android.Net
{
    public class Uri
    {
        string text;

        public static Uri Parse(string uriString) => new Uri { text = uriString };

        public override string ToString() => text;
    }
}

namespace Android.OS
{
    public class Bundle { }

    public class Message { }

    public class Handler
    {
        readonly Action<Message> handle;

        public Handler(Action<Message> handler) { handle = handler; }

        public bool SendMessageDelayed(Message msg, long delayMillis)
        {
            Task.Delay((int)delayMillis).ContinueWith(t => Looper.MainLooper.Post(() => handle(msg)));
            // Always true in this stub; Android returns false when the message cannot be queued,
            // e.g. when the looper is quitting.
            return true;
        }
    }

    /// <summary>Stand-in: the main thread's queue, which the phone runs.</summary>
    public class Looper : SynchronizationContext
    {
        readonly BlockingCollection<Action> queue = new BlockingCollection<Action>();

        public static Looper MainLooper { get; set; } = new Looper();

        public void Post(Action action) => queue.Add(action);

        public override void Post(SendOrPostCallback d, object state) => Post(() => d(state));

        /// <summary>Runs the next queued action, waiting up to timeout ms; false when none came.</summary>
        public bool RunOne(int timeout)
        {
            if (!queue.TryTake(out var action, timeout)) return false;
            SetSynchronizationContext(this);
            action();
            return true;
        }
    }

    public static class Environment
    {
        public const string DirectoryPictures = "Pictures";

        public static Java.IO.File ExternalStorageDirectory { get; set; }

        public static Java.IO.File GetExternalStoragePublicDirectory(string type) =>
            new Java.IO.File(System.IO.Path.Combine(ExternalStorageDirectory.AbsolutePath, type));
    }
}

namespace Android.Runtime
{
    public class GeneratedEnumAttribute : Attribute { }

    [AttributeUsage(AttributeTargets.Assembly)]
    public class ResourceDesignerAttribute : Attribute
    {
        public ResourceDesignerAttribute(string fullName) { }
        public bool IsApplication { get; set; }
    }
}

namespace Android.Views
{
    public enum Keycode { Back = 4 }

    public class KeyEvent { }
}

namespace Android.Widget
{
    public enum ToastLength { Short, Long }

    public class Toast
    {
        Context context;
        string text;

        public static Toast MakeText(Context context, string text, ToastLength duration) => new Toast { context = context, text = text };

        public void Show() => context.Show("toast: " + text);
    }
}

namespace Java.IO
{
    public class File
    {
        public File(string path) { AbsolutePath = path; }

        public string AbsolutePath { get; }
    }
}
