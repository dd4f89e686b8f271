namespace Android.Webkit
{
    internal sealed class WebResourceRequest : Java.Lang.Object, IWebResourceRequest
    {
        public WebResourceRequest(string url, IDictionary<string, string> headers)
        {
            Url = Android.Net.Uri.Parse(url);
            RequestHeaders = headers ?? new Dictionary<string, string>();
        }

        public Android.Net.Uri Url { get; }

        /// <summary>
        /// Fixed here, whatever the load; Android reports the real request's values.
        /// </summary>
        public bool IsForMainFrame => true;

        public bool IsRedirect => false;

        public bool HasGesture => false;

        public string Method => "GET";

        public IDictionary<string, string> RequestHeaders { get; }
    }
}
