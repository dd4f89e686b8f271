/*
 * Full-screen page that renders HTML text from the view model instead of loading an address, on
 * the same base WebView layout and back handling.
 */
using Android.Content;
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.ViewModels.Browser.HtmlViewer;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.Droid.miriNex.Views.Controls;
using Android.Webkit;

namespace Mobile.Droid.miriNex.Views.Browser
{
	public class HtmlViewerView : InnerBrowserViewBase<HtmlViewerViewModel>
	{
		protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<HtmlViewerViewModel>, HtmlViewerViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);

			this.WebView.SetWebViewClient(new CommonWebViewClient());
			// Binding Html means each change to the view model's markup is pushed into the WebView
			// as new content.
			bindingSet.BindHtmlContent(this.WebView, model => model.Html);
		}
	}
}
