// Stand-in for Android (Xamarin's Mono.Android): a web view records the URL it loads and tells
// its client the page finished; there is no browser engine. As on Android, it may only be used
// from the UI thread.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Views;

namespace Android.Webkit
{
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class JavascriptInterfaceAttribute : Attribute { }

    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }
        public bool LoadWithOverviewMode { get; set; }
        public bool SaveFormData { get; set; } = true;
        public bool BuiltInZoomControls { get; set; }
        public bool UseWideViewPort { get; set; }
    }

    public class WebViewClient : Java.Lang.Object
    {
        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;
        public virtual void OnPageFinished(WebView view, string url) { }
    }

    public class WebView : ViewGroup
    {
        WebViewClient client;
        readonly Dictionary<string, Java.Lang.Object> interfaces = new Dictionary<string, Java.Lang.Object>();

        public WebView(Context context) : base(context) { }

        public WebSettings Settings { get; } = new WebSettings();
        public string Url { get; private set; }
        internal IReadOnlyDictionary<string, Java.Lang.Object> JavascriptInterfaces => interfaces;

        static void CheckThread()
        {
            if (!OS.Looper.MainLooper.IsCurrentThread)
                throw new Java.Lang.RuntimeException("A WebView method was called on thread '" + System.Threading.Thread.CurrentThread.Name + "'. All WebView methods must be called on the same thread.");
        }

        public void SetWebViewClient(WebViewClient client) { CheckThread(); this.client = client; }

        public void AddJavascriptInterface(Java.Lang.Object obj, string interfaceName) { CheckThread(); interfaces[interfaceName] = obj; }

        /// <summary>Loads the page; the client hears it finished once the UI thread is free again.</summary>
        public void LoadUrl(string url)
        {
            CheckThread();
            Url = url;
            App.ActivityThread.Post(() => client?.OnPageFinished(this, url));
        }

        /// <summary>The user follows a link on the page: the client may take it, else the view loads it.</summary>
        internal void FollowLink(string url)
        {
            if (client == null || !client.ShouldOverrideUrlLoading(this, url)) LoadUrl(url);
        }

        public void ClearCache(bool includeDiskFiles) { CheckThread(); }
        public void DestroyDrawingCache() { }

        internal override string Describe() => Url == null ? "(blank)" : Url;
    }
}
