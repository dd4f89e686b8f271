/*
 * Each default here matches Android's WebViewClient, but a null request, message, handler or
 * callback is skipped silently, where Android's defaults throw NullPointerException.
 */
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Runtime;

namespace Android.Webkit
{
    public class WebViewClient : Java.Lang.Object
    {
        public WebViewClient() { }

        protected WebViewClient(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        public virtual bool ShouldOverrideUrlLoading(WebView view, string url) => false;

        public virtual bool ShouldOverrideUrlLoading(WebView view, IWebResourceRequest request) => ShouldOverrideUrlLoading(view, request?.Url?.ToString());

        public virtual void OnPageStarted(WebView view, string url, Bitmap favicon) { }

        public virtual void OnPageFinished(WebView view, string url) { }

        public virtual void OnPageCommitVisible(WebView view, string url) { }

        public virtual void OnLoadResource(WebView view, string url) { }

        public virtual void DoUpdateVisitedHistory(WebView view, string url, bool isReload) { }

        public virtual void OnFormResubmission(WebView view, Message dontResend, Message resend) => dontResend?.SendToTarget();

        public virtual void OnTooManyRedirects(WebView view, Message cancelMsg, Message continueMsg) => cancelMsg?.SendToTarget();

        public virtual void OnReceivedError(WebView view, ClientError errorCode, string description, string failingUrl) { }

        public virtual void OnReceivedError(WebView view, IWebResourceRequest request, WebResourceError error)
        {
            if (request?.IsForMainFrame == true)
                OnReceivedError(view, error.ErrorCode, error.Description, request.Url?.ToString());
        }

        public virtual void OnReceivedHttpError(WebView view, IWebResourceRequest request, WebResourceResponse errorResponse) { }

        public virtual void OnReceivedClientCertRequest(WebView view, ClientCertRequest request) => request?.Cancel();

        public virtual void OnReceivedHttpAuthRequest(WebView view, HttpAuthHandler handler, string host, string realm) => handler?.Cancel();

        public virtual void OnReceivedLoginRequest(WebView view, string realm, string account, string args) { }

        public virtual void OnReceivedSslError(WebView view, SslErrorHandler handler, SslError error) => handler?.Cancel();

        public virtual bool OnRenderProcessGone(WebView view, RenderProcessGoneDetail detail) => false;

        public virtual void OnSafeBrowsingHit(WebView view, IWebResourceRequest request, SafeBrowsingThreat threatType, SafeBrowsingResponse callback) =>
            callback?.ShowInterstitial(true);
    }
}
