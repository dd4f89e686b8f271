using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;

namespace Android.Webkit
{
    /// <summary>
    /// Keeps the address it shows and its history and tells its client of each page as Android does (override check,
    /// started, history, finished); it neither fetches nor renders pages.
    /// </summary>
    public class WebView : AbsoluteLayout
    {
        private readonly List<string> _history = new List<string>();
        private int _current = -1;

        public WebView(Context context) : base(context) { }

        public WebView(Context context, IAttributeSet attrs) : base(context, attrs) { }

        public WebView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) { }

        public WebView(Context context, IAttributeSet attrs, int defStyleAttr, int defStyleRes) : base(context, attrs, defStyleAttr, defStyleRes) { }

        protected WebView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public WebSettings Settings { get; } = new WebSettings();

        public WebViewClient WebViewClient { get; private set; } = new WebViewClient();

        public string Url => _current < 0 ? null : _history[_current];

        public string OriginalUrl => Url;

        public string Title { get; private set; }

        /// <summary>The data of the last LoadData/LoadDataWithBaseURL (what the page would show).</summary>
        public string LoadedData { get; private set; }

        /// <summary>
        /// Always 100 here, as nothing loads; Android reports 0–100 while a page loads.
        /// </summary>
        public int Progress { get; private set; } = 100;

        public void SetWebViewClient(WebViewClient client) => WebViewClient = client ?? new WebViewClient();

        public void LoadUrl(string url) => LoadUrl(url, null);

        public void LoadUrl(string url, IDictionary<string, string> additionalHttpHeaders)
        {
            var request = new WebResourceRequest(url, additionalHttpHeaders);
            if (!url.StartsWith("javascript:", StringComparison.OrdinalIgnoreCase) && WebViewClient.ShouldOverrideUrlLoading(this, request))
                return;
            LoadedData = null;
            Navigate(url, false);
        }

        public void LoadData(string data, string mimeType, string encoding)
        {
            LoadedData = data;
            Navigate("data:" + mimeType + "," + data, false);
        }

        public void LoadDataWithBaseURL(string baseUrl, string data, string mimeType, string encoding, string historyUrl)
        {
            LoadedData = data;
            Navigate(string.IsNullOrEmpty(historyUrl) ? "about:blank" : historyUrl, false);
        }

        public bool CanGoBack() => _current > 0;

        public bool CanGoForward() => _current >= 0 && _current < _history.Count - 1;

        public void GoBack()
        {
            if (!CanGoBack())
                return;
            _current--;
            Announce(_history[_current], true);
        }

        public void GoForward()
        {
            if (!CanGoForward())
                return;
            _current++;
            Announce(_history[_current], true);
        }

        public void Reload()
        {
            if (_current >= 0)
                Announce(_history[_current], true);
        }

        public void StopLoading() { }

        public void ClearHistory()
        {
            if (_current < 0)
                return;
            var current = _history[_current];
            _history.Clear();
            _history.Add(current);
            _current = 0;
        }

        public void ClearCache(bool includeDiskFiles) { }

        /// <summary>
        /// Runs nothing: the callback always gets the string "null" on the next post, where Android
        /// passes the script's JSON-encoded result.
        /// </summary>
        public void EvaluateJavascript(string script, IValueCallback resultCallback) =>
            Post(() => resultCallback?.OnReceiveValue(new Java.Lang.String("null")));

        private void Navigate(string url, bool isReload)
        {
            _history.RemoveRange(_current + 1, _history.Count - _current - 1);
            _history.Add(url);
            _current = _history.Count - 1;
            Announce(url, isReload);
        }

        private void Announce(string url, bool isReload)
        {
            // The title is the address here; Android takes it from the page's title element once
            // loaded.
            Title = url;
            Post(() =>
            {
                if (Url != url)
                    return;
                WebViewClient.OnPageStarted(this, url, null);
                WebViewClient.DoUpdateVisitedHistory(this, url, isReload);
                WebViewClient.OnPageCommitVisible(this, url);
                WebViewClient.OnPageFinished(this, url);
            });
        }
    }
}
