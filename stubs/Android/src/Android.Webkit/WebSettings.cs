namespace Android.Webkit
{
    public class WebSettings : Java.Lang.Object
    {
        public bool JavaScriptEnabled { get; set; }

        public bool DomStorageEnabled { get; set; }

        public bool AppCacheEnabled { get; private set; }

        public void SetAppCacheEnabled(bool flag) => AppCacheEnabled = flag;

        public bool BuiltInZoomControls { get; set; }

        public bool DisplayZoomControls { get; set; } = true;

        public bool LoadWithOverviewMode { get; set; }

        public bool UseWideViewPort { get; set; }

        public bool AllowFileAccess { get; set; }

        /// <summary>
        /// Fixed here; Android builds its default from the device and WebView version.
        /// </summary>
        public string UserAgentString { get; set; } = "Mozilla/5.0 (Linux; Android) AppleWebKit/537.36 (KHTML, like Gecko) Mobile";

        public CacheModes CacheMode { get; set; } = CacheModes.Default;
    }
}
