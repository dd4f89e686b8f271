/*
 * Hosts the live funds-management page in a WebView whose URL comes from the view model. While the
 * view is attached to the window, it listens for the container's back presses and the web client's
 * history updates. On each of these it recomputes whether the page can go back and publishes that
 * flag to the shared ICanGoBackOnWebViewService. Detaching removes both handlers, so a back press
 * only drives a view that is currently attached.
 */
namespace Mobile.Droid.miriNex.Views.Apps.FundsManagementApp
{
    using Android.Content;
    using Android.Runtime;
    using Android.Util;
    using Android.Webkit;
    using Core.Framework.Extension.Application;
    using Core.Framework.Extension.Application.Instrumentation.Log;
    using Mobile.Droid.miriNex.Extensions;
    using Mobile.Droid.miriNex.Views.Controls;
    using Mobile.Droid.miriNex.Views.WebView;
    using Mobile.ViewModels.Apps.FundsManagementApp.Deposit;
    using Mobile.ViewModels.Navigation;
    using Mobile.ViewModels.WebView;
    using MvvmCross.Binding.BindingContext;

    [Register("ctrader." + nameof(FundsManagementLiveView))]
    public class FundsManagementLiveView : BindableView<FundsManagementLiveView, IFundsManagementLiveViewModel>
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(FundsManagementLiveView));
        private readonly ICanGoBackOnWebViewService _canGoBackOnWebViewService;
        private readonly IWebViewContainerBackPressedEventSource _webViewContainerBackPressedEventSource;
        /// <summary>
        /// Created lazily on first use and kept for the view's lifetime, so the client subscribed
        /// on attach is the same instance unsubscribed on detach.
        /// </summary>
        private CommonWebViewClient _webViewClient;

        public FundsManagementLiveView(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
            _webViewContainerBackPressedEventSource = Resolver.Instance.Resolve<IWebViewContainerBackPressedEventSource>();
            _canGoBackOnWebViewService = Resolver.Instance.Resolve<ICanGoBackOnWebViewService>();
        }

        private CommonWebViewClient WebViewClient => _webViewClient ??= new CommonWebViewClient();

        protected override int LayoutId => Resource.Layout.view_funds_management_live;

        private WebView WebView => FindViewById<WebView>(Resource.Id.web_view);

        /// <summary>
        /// Does nothing before inflation or when the page cannot go back; after GoBack the flag is
        /// recomputed, because the new page may be the root.
        /// </summary>
        private void OnBackPressed()
        {
            if (!IsLayoutInflated)
            {
                return;
            }

            if (!UpdateCanGoBack())
            {
                return;
            }

            _logger.Info("GoBack");
            if (WebView != null)
            {
                WebView.GoBack();
                UpdateCanGoBack();
            }
        }

        protected override void OnLayoutAttachedToWindow()
        {
            base.OnLayoutAttachedToWindow();

            if (WebView == null)
            {
                return;
            }

            WebView.Settings.JavaScriptEnabled = true;
            WebView.Settings.DomStorageEnabled = true;
            WebView.Settings.SetAppCacheEnabled(false);

            // If WebView is missing, the method has already returned and nothing is subscribed;
            // otherwise the handlers added here are removed in OnLayoutDetachedFromWindow.
            WebViewClient.VisitedHistoryUpdated += OnVisitedHistoryUpdated;
            _webViewContainerBackPressedEventSource.BackPressed += OnBackPressed;
            _logger.Info($"{GetHashCode()} subscribed to {nameof(WebViewClient)} {WebViewClient.GetHashCode()}");
            WebView.SetWebViewClient(WebViewClient);
        }

        private void OnVisitedHistoryUpdated(string url)
        {
            _logger.Info($"{GetHashCode()} {nameof(OnVisitedHistoryUpdated)} {url}");
            UpdateCanGoBack();
        }

        private bool UpdateCanGoBack()
        {
            // Back navigation needs an existing WebView, some history and a client that is not on
            // its root page. For example, on the root page with earlier history the flag is still
            // false, so the web view does not take the back press.
            var canGoBack = WebView != null && WebView.CanGoBack() && !WebViewClient.IsOnRootPage;
            _canGoBackOnWebViewService.CanGoBack = canGoBack;

            return canGoBack;
        }

        protected override void OnLayoutDetachedFromWindow()
        {
            base.OnLayoutDetachedFromWindow();

            _webViewContainerBackPressedEventSource.BackPressed -= OnBackPressed;
            WebViewClient.VisitedHistoryUpdated -= OnVisitedHistoryUpdated;
            _logger.Info($"{GetHashCode()} unsubscribed from {nameof(WebViewClient)} {WebViewClient.GetHashCode()}");
        }

        protected override void CreateBindings(MvxFluentBindingDescriptionSet<FundsManagementLiveView, IFundsManagementLiveViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            bindingSet.BindUrl(WebView, vm => vm.FundsManagementUrlViewModel.Value);
        }
    }
}
