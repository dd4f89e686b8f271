/*
 * Renders a strategy provider's description as HTML in a web view on one tab of the details
 * screen. Once the layout exists, a CommonWebViewClient set to open URLs in the external browser
 * is attached, and the binding pushes DescriptionAsHtml into the web view.
 */
using Android.Views;
using Android.Webkit;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders.Details.Tabs;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders.Details.Tabs
{
	public class StrategyProviderDescriptionTabView : TabFragment<IStrategyProviderDescriptionTabViewModel>
	{
		private Android.Webkit.WebView DescriptionWebView => FindViewById<Android.Webkit.WebView>(Resource.Id.descriptionWebView);

		protected override int LayoutId => Resource.Layout.Apps_CopyApp_StrategyProviders_Details_Tabs_StrategyProviderDescriptionTabView;

		protected override void OnLayoutCreated()
		{
			base.OnLayoutCreated();

			// This is done here because DescriptionWebView looks the view up again on each access
			// and needs the inflated layout.
			var webViewClient = new CommonWebViewClient(isOpenUrlInExternalBrowser: true);
			DescriptionWebView.SetWebViewClient(webViewClient);
		}

		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStrategyProviderDescriptionTabViewModel>, IStrategyProviderDescriptionTabViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			bindingSet.BindHtmlContent(DescriptionWebView, vm => vm.DescriptionAsHtml);
		}
	}
}
