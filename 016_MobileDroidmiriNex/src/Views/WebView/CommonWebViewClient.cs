/*
 * WebView client that treats the first page it sees as the root page, sends deep links to an
 * Android activity and can pass every other link to the external browser. It also logs most
 * WebView callbacks. Page starts and history updates both pass the URL through HandleUrlChange,
 * which records the root on its first call and updates IsOnRootPage. Both ShouldOverrideUrlLoading
 * overloads go to one private method, which tries the deep-link path before the external-browser
 * path. A host lookup failure replaces the page with a plain-text no-connection message.
 */
using System;
using System.Net;
using Android.Graphics;
using Android.Net.Http;
using Android.OS;
using Android.Webkit;
using Core.Framework.Extension;
using Core.Framework.Extension.Application;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Container;
using Common.Domain.Application.Configuration;
using Mobile.ViewModels.Services.Browser;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Intent = Android.Content.Intent;
using Application = Android.App.Application;
using Uri = Android.Net.Uri;

namespace Mobile.Droid.miriNex.Views.WebView
{
    public class CommonWebViewClient : NavigatableWebViewClient
    {
        #region Fields

        /// <summary>
        /// Resolved from the container on first use only, and it is used only when a link goes to
        /// the external browser.
        /// </summary>
        private readonly Lazy<IBrowserService> _browserServiceLazy;
        /// <summary>
        /// When true, every navigation that is not a deep link leaves the WebView for the external
        /// browser.
        /// </summary>
        private readonly bool _isOpenUrlInExternalBrowser;

        /// <summary>
        /// Decoded URL of the first page HandleUrlChange sees. It is set once, never replaced, and
        /// reloaded after a deep link is handled.
        /// </summary>
        private string _rootUrl;

        #endregion

        #region Constructors

        public CommonWebViewClient()
            : this(false)
        {
        }

        public CommonWebViewClient(bool isOpenUrlInExternalBrowser)
        {
            _isOpenUrlInExternalBrowser = isOpenUrlInExternalBrowser;
            _browserServiceLazy = new Lazy<IBrowserService>(() => Resolver.Instance.Resolve<IBrowserService>());
        }

        #endregion

        #region Properties

        /// <summary>
        /// True when the last URL passed to HandleUrlChange matches the root URL by host, path and
        /// query.
        /// </summary>
        public bool IsOnRootPage { get; private set; }

        #endregion

        #region Events

        /// <summary>
        /// Raised with the raw URL after each history update, by which time IsOnRootPage already
        /// reflects that URL.
        /// </summary>
        public event Action<string> VisitedHistoryUpdated;

        #endregion

        #region Overrides

        public override void OnPageStarted(Android.Webkit.WebView view, string url, Bitmap favicon)
        {
            // The root URL and IsOnRootPage are updated before the base handler runs, so they
            // already match the page that is starting.
            HandleUrlChange(view, url);
            base.OnPageStarted(view, url, favicon);
        }

        public override void DoUpdateVisitedHistory(Android.Webkit.WebView view, string url, bool isReload)
        {
            base.DoUpdateVisitedHistory(view, url, isReload);
            HandleUrlChange(view, url);
            VisitedHistoryUpdated.Raise(url);
        }

        public override void OnLoadResource(Android.Webkit.WebView view, string url)
        {
            base.OnLoadResource(view, url);
            // Logs every resource the page requests, not just top-level pages.
            _logger.Info("GET: {0}", url);
        }

        [Obsolete("deprecated")]
        public override void OnReceivedError(Android.Webkit.WebView view, ClientError errorCode, string description, string failingUrl)
        {
            // Only a host lookup failure is handled. The history is cleared so Back cannot return
            // to the failed page, and the message is loaded as UTF-8 plain text. Other error codes
            // do nothing here.
            if (errorCode == ClientError.HostLookup)
            {
                view.ClearHistory();
                view.LoadData(MobileStrings.NoInternetConnection, PlainTextMediaType, Utf8Encoding);
            }
        }

        [Obsolete("deprecated")]
        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, string url) => ShouldOverrideUrlLoading(url, view);

        /// <summary>
        /// Both overloads reduce the request to a URL string and share one decision.
        /// </summary>
        public override bool ShouldOverrideUrlLoading(Android.Webkit.WebView view, IWebResourceRequest request) => ShouldOverrideUrlLoading(request?.Url?.ToString(), view);

        /// <summary>
        /// Returning true stops the WebView from loading the URL itself. Deep links are tried
        /// first, so they open an activity even when external-browser mode is on; with that mode
        /// off, every other URL loads in place.
        /// </summary>
        private bool ShouldOverrideUrlLoading(string url, Android.Webkit.WebView view)
        {
            if (TryHandleAsDeepLink(url, view))
            {
                return true;
            }
            if (TryHandleByExternalBrowser(url))
            {
                return true;
            }

            return false;
        }

        private bool TryHandleAsDeepLink(string url, Android.Webkit.WebView view)
        {
            if (!IsDeepLink(url))
            {
                return false;
            }

            // After the activity starts, the WebView goes back to the root page instead of staying
            // on the link.
            StartActivity(url);
            view.LoadUrl(_rootUrl);

            return true;
        }

        private static void StartActivity(string url)
        {
            _logger.Info("Start with deeplink: " + url);

            // NewTask is needed because the activity is started from the application context
            // rather than from an Activity.
            var intent = new Intent(Intent.ActionView)
                .AddFlags(Android.Content.ActivityFlags.NewTask)
                .SetData(Uri.Parse(url));

            Application.Context.StartActivity(intent);
        }

        private static bool IsDeepLink(string url)
            => url.StartsWith("https://" + ((IBuildConfiguration)MobileBuildConfiguration.Instance).DeeplinkHost)
               || url.StartsWith(((IBuildConfiguration)MobileBuildConfiguration.Instance).CustomLinkScheme);

        private bool TryHandleByExternalBrowser(string url)
        {
            if (!_isOpenUrlInExternalBrowser)
            {
                return false;
            }

            _browserServiceLazy.Value.OpenExternalBrowser(url);
            return true;
        }

        private void HandleUrlChange(Android.Webkit.WebView view, string url)
        {
            // URLs are decoded first, so encoded and plain forms of the same address become the
            // same string before the comparison.
            var currentUrl = WebUtility.UrlDecode(url);
            // Only the first URL ever handled becomes the root; later pages never replace it.
            _rootUrl = _rootUrl ?? currentUrl;
            IsOnRootPage = IsEqualUrls(_rootUrl, currentUrl);

            // At the root with no back entry, the back/forward list is cleared so that no stale
            // entries remain behind the root page.
            if (IsOnRootPage && !view.CanGoBack())
            {
                view.ClearHistory();
            }
        }

        /// <summary>
        /// Compares host, path and query only, ignoring case, scheme, port, user info and fragment,
        /// so http and https forms of one page with different fragments count as equal. Both
        /// strings must be absolute URIs, because the System.Uri constructor throws otherwise.
        /// </summary>
        private static bool IsEqualUrls(string url1, string url2)
        {
            var uri1 = new System.Uri(url1);
            var uri2 = new System.Uri(url2);

            return System.Uri.Compare(uri1, uri2, UriComponents.Host | UriComponents.PathAndQuery, UriFormat.SafeUnescaped,
                       StringComparison.OrdinalIgnoreCase) == 0;
        }

        public override void OnFormResubmission(Android.Webkit.WebView view, Message dontResend, Message resend)
        {
            _logger.Info("OnFormResubmission");
            base.OnFormResubmission(view, dontResend, resend);
        }

        public override void OnPageCommitVisible(Android.Webkit.WebView view, string url)
        {
            _logger.Info("OnPageCommitVisible " + url);
            base.OnPageCommitVisible(view, url);
        }

        public override void OnPageFinished(Android.Webkit.WebView view, string url)
        {
            _logger.Info("OnPageFinished " + url);
            base.OnPageFinished(view, url);
        }

        public override void OnReceivedClientCertRequest(Android.Webkit.WebView view, ClientCertRequest request)
        {
            _logger.Info("OnReceivedClientCertRequest " + request?.Host.ToStringOrNullValue() + ":" + request?.Port.ToStringOrNullValue());
            base.OnReceivedClientCertRequest(view, request);
        }

        public override void OnReceivedError(Android.Webkit.WebView view, IWebResourceRequest request, WebResourceError error)
        {
            _logger.Warn("OnReceivedError. request: [" + request.FormatForLog() + "], error: [" + error.FormatForLog() + "]");
            base.OnReceivedError(view, request, error);
        }

        public override void OnReceivedHttpAuthRequest(Android.Webkit.WebView view, HttpAuthHandler handler, string host, string realm)
        {
            _logger.Info("OnReceivedHttpAuthRequest host: " + host + ", realm: " + realm);
            base.OnReceivedHttpAuthRequest(view, handler, host, realm);
        }

        public override void OnReceivedHttpError(Android.Webkit.WebView view, IWebResourceRequest request, WebResourceResponse errorResponse)
        {
            _logger.Warn("OnReceivedHttpError request: " + request.FormatForLog() + ", response: " + errorResponse.FormatForLog());
            base.OnReceivedHttpError(view, request, errorResponse);
        }

        public override void OnReceivedLoginRequest(Android.Webkit.WebView view, string realm, string account, string args)
        {
            _logger.Info("OnReceivedLoginRequest realm: " + realm + ", account: " + account + ", args: " + args);
            base.OnReceivedLoginRequest(view, realm, account, args);
        }

        public override void OnReceivedSslError(Android.Webkit.WebView view, SslErrorHandler handler, SslError error)
        {
            _logger.Warn($"OnReceivedSslError: {error.PrimaryError}. URL: {error.Url}");
            // The error is logged twice, once as a warning with its details and once as an error,
            // and the base handler then settles the load.
            _logger.Error("OnReceivedSslError");
            base.OnReceivedSslError(view, handler, error);
        }

        public override bool OnRenderProcessGone(Android.Webkit.WebView view, RenderProcessGoneDetail detail)
        {
            _logger.Info("OnRenderProcessGone");
            // Returns the base result unchanged, so this client does not report the renderer loss
            // as handled on its own.
            return base.OnRenderProcessGone(view, detail);
        }

        public override void OnSafeBrowsingHit(Android.Webkit.WebView view, IWebResourceRequest request, SafeBrowsingThreat threatType, SafeBrowsingResponse callback)
        {
            _logger.Info($"OnSafeBrowsingHit request: {request.FormatForLog()}, {threatType}");
            base.OnSafeBrowsingHit(view, request, threatType, callback);
        }

        [Obsolete("deprecated")]
        public override void OnTooManyRedirects(Android.Webkit.WebView view, Message cancelMsg, Message continueMsg)
        {
            _logger.Info("OnTooManyRedirects");
            base.OnTooManyRedirects(view, cancelMsg, continueMsg);
        }

        #endregion

        #region Constants and Fields

        /// <summary>
        /// Used with LoadData to show the no-connection message as UTF-8 plain text.
        /// </summary>
        private const string PlainTextMediaType = "text/plain";
        private const string Utf8Encoding = "utf8";

        /// <summary>
        /// One logger shared by all instances, so that static helpers such as StartActivity can log
        /// too.
        /// </summary>
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("CommonWebViewClient");

        #endregion
    }
}
