/*
 * Shared base for full-screen WebView pages: it enables JavaScript and DOM storage, turns off the
 * app cache, installs a CommonWebViewClient and routes container back presses into WebView
 * history. Whether back can step inside the page is worked out from the WebView's history and the
 * client's root-page flag, then published to a shared service. Handlers are attached in
 * OnLayoutCreated and detached in OnLayoutDestroy, so those two calls must come in pairs.
 */
using Mobile.ViewModels;

namespace Mobile.Droid.miriNex.Views.Browser
{
	using Android.Webkit;

	using Mobile.ViewModels.WebView;
	using Mobile.ViewModels.Navigation;
	using Mobile.Droid.miriNex.Views.WebView;

	public class InnerBrowserViewBase<TViewModel> : BaseFullScreenFragment<TViewModel>
		where TViewModel : class, IFullScreenViewModel
	{
		private readonly IWebViewContainerBackPressedEventSource _webViewContainerBackPressedEventSource;
		private readonly ICanGoBackOnWebViewService _canGoBackOnWebViewService;
		private CommonWebViewClient _webViewClient;

		protected override int LayoutId =>
			Resource.Layout.InnerBrowserViewBase;

		protected InnerBrowserViewBase()
		{
			// Both services come from the global resolver at construction, before any layout
			// exists.
			this._webViewContainerBackPressedEventSource = Core.Framework.Extension.Application.Resolver.Instance.Resolve<IWebViewContainerBackPressedEventSource>();
			this._canGoBackOnWebViewService = Core.Framework.Extension.Application.Resolver.Instance.Resolve<ICanGoBackOnWebViewService>();
		}

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();

			this.WebView.Settings.JavaScriptEnabled = true;
			this.WebView.Settings.DomStorageEnabled = true;
			this.WebView.Settings.SetAppCacheEnabled(false);

			this._webViewClient = new CommonWebViewClient();

			this._webViewClient.VisitedHistoryUpdated += this.OnVisitedHistoryUpdated;
			this._webViewContainerBackPressedEventSource.BackPressed += this.OnBackPressed;

			this.WebView.SetWebViewClient(this._webViewClient);
		}

		private void OnVisitedHistoryUpdated(string url)
		{
			this.UpdateCanGoBack();
		}

		private void OnBackPressed()
		{
			// Back presses can arrive while no layout is inflated, and the WebView lookup needs
			// the inflated layout.
			if (!this.IsLayoutInflated)
			{
				return;
			}
			if (!this.UpdateCanGoBack())
			{
				return;
			}

			this.WebView.GoBack();

			// Republishes the flag after stepping back, so the service reflects the history after
			// the step.
			this.UpdateCanGoBack();
		}

		/// <summary>
		/// Gives false on the root page even when the WebView has history; for example, CanGoBack()
		/// true with IsOnRootPage true yields false, and OnBackPressed then leaves the press alone.
		/// </summary>
		private bool UpdateCanGoBack()
		{
			var canGoBack = this.WebView.CanGoBack() && !this._webViewClient.IsOnRootPage;

			this._canGoBackOnWebViewService.CanGoBack = canGoBack;

			return canGoBack;
		}

		protected override void OnLayoutDestroy()
		{
			// Detaches from the shared back-press source so that a destroyed layout no longer
			// handles back presses.
			this._webViewContainerBackPressedEventSource.BackPressed -= this.OnBackPressed;
			this._webViewClient.VisitedHistoryUpdated -= this.OnVisitedHistoryUpdated;

			base.OnLayoutDestroy();
		}

		protected virtual Android.Webkit.WebView WebView =>
			this.FindViewById<Android.Webkit.WebView>(Resource.Id.Browser_WebView);
	}
}
