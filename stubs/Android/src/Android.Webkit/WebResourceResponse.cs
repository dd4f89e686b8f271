namespace Android.Webkit
{
    public class WebResourceResponse : Java.Lang.Object
    {
        public WebResourceResponse(string mimeType, string encoding, Stream data)
            : this(mimeType, encoding, 200, "OK", new Dictionary<string, string>(), data) { }

        /// <summary>
        /// No checks here; Android rejects status codes outside 100–599 or in 300–399 and empty
        /// reason phrases.
        /// </summary>
        public WebResourceResponse(string mimeType, string encoding, int statusCode, string reasonPhrase, IDictionary<string, string> responseHeaders, Stream data)
        {
            MimeType = mimeType;
            Encoding = encoding;
            StatusCode = statusCode;
            ReasonPhrase = reasonPhrase;
            ResponseHeaders = responseHeaders;
            Data = data;
        }

        public string MimeType { get; set; }

        public string Encoding { get; set; }

        public int StatusCode { get; }

        public string ReasonPhrase { get; }

        public IDictionary<string, string> ResponseHeaders { get; set; }

        public Stream Data { get; set; }
    }
}
