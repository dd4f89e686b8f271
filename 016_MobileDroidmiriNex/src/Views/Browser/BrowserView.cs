/*
 * Full-screen browser page that reuses the base WebView setup and back handling, and only adds a
 * binding that drives the WebView's address from the view model's Url.
 */
namespace Mobile.Droid.miriNex.Views.Browser
{
	using Mobile.ViewModels.Browser.Internal;
	using Mobile.Droid.miriNex.Extensions;

	using Android.Webkit;
	using Android.Views;
	using MvvmCross.Binding.BindingContext;

	public class BrowserView :
		InnerBrowserViewBase<BrowserViewModel>
	{
		protected override void CreateBindings(View view,
			MvxFluentBindingDescriptionSet<BaseFragment<BrowserViewModel>, BrowserViewModel> bindingSet)
		{
			base.CreateBindings(view, bindingSet);
			bindingSet.BindUrl(
				this.WebView,
				model => model.Url);
		}
	}
}
