using System;
using System.Collections.Generic;
using Xamarin.Forms;

namespace Framework.WebView
{
    /// <summary>
    /// Xamarin.Forms WebView，加载进度、错误回调及 js 调用 APP（桥接地址 jsbridge://方法名/参数）
    /// </summary>
    public class FormsWebView : Xamarin.Forms.WebView
    {
        const string Bridge = "jsbridge://";

        readonly Dictionary<string, Action<string>> callbacks = new Dictionary<string, Action<string>>();
        Action<double> progress;

        public event Action<string> loadUrlAction;
        public event Action<NavigationCompletedEventArgs> NavigationCompleted;
        public event Action<NavigationErroredEventArgs> NavigationErrored;

        public WebViewContentType ContentType { get; set; }

        public string Uri
        {
            // Null when Source is not a URL source, e.g. HTML content; setting a string goes
            // through Forms' implicit conversion to a URL source.
            get { return (Source as UrlWebViewSource)?.Url; }
            set { Source = value; }
        }

        public FormsWebView()
        {
            Navigating += OnNavigating;
            Navigated += OnNavigated;
        }

        public void ProgessCallBack(Action<double> action)
        {
            progress = action;
        }

        /// <summary>
        /// 注册 js 方法 name，页面调用 name(参数) 时回调 action
        /// </summary>
        public void RegisterCallback(string name, Action<string> action)
        {
            // Registering an existing name replaces its handler.
            callbacks[name] = action;
        }

        public void WebReload() => Reload();

        public void WebGoBack() => GoBack();

        public void InjectJavascript(string js) => Eval(js);

        void OnNavigating(object sender, WebNavigatingEventArgs e)
        {
            if (e.Url.StartsWith(Bridge))
            {
                e.Cancel = true;
                var call = e.Url.Substring(Bridge.Length);
                var i = call.IndexOf('/');
                if (i > 0 && callbacks.TryGetValue(call.Substring(0, i), out var action))
                    action(System.Uri.UnescapeDataString(call.Substring(i + 1)));
                return;
            }
            // Only the start (0) and end (1) of a load are reported, not intermediate progress.
            progress?.Invoke(0);
        }

        void OnNavigated(object sender, WebNavigatedEventArgs e)
        {
            progress?.Invoke(1);
            // Fires for failed loads too, before the error event.
            loadUrlAction?.Invoke(e.Url);
            if (e.Result != WebNavigationResult.Success)
            {
                // Code is the negated WebNavigationResult value, so errors always carry a negative
                // code.
                NavigationErrored?.Invoke(new NavigationErroredEventArgs { Code = -(int)e.Result, ErrorInfo = e.Result.ToString() });
                return;
            }
            foreach (var name in callbacks.Keys)
                Eval($"function {name}(json){{location.href='{Bridge}{name}/'+encodeURIComponent(json)}}");
            NavigationCompleted?.Invoke(new NavigationCompletedEventArgs { IsSuccess = true });
        }
    }

    public class NavigationCompletedEventArgs
    {
        public bool IsSuccess { get; set; }
    }

    public class NavigationErroredEventArgs
    {
        public int Code { get; set; }
        public string ErrorInfo { get; set; }
    }
}
