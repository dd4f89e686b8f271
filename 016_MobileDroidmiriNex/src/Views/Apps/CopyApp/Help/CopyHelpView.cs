/*
 * Shows help content in an embedded web view with an optional send-message button. After the
 * layout is created the web view gets a CommonWebViewClient. The bindings then load the view
 * model's Url, show the button only while ShowSendEmail is true, and run SendEmailCommand when it
 * is clicked.
 */
using Android.Runtime;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Browser;
using Mobile.Droid.miriNex.Views.WebView;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Help;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Help
{
    public class CopyHelpView : InnerBrowserViewBase<CopyHelpViewModel>
    {
        protected override int LayoutId => Resource.Layout.copy_help_view;

        protected override void OnLayoutCreated()
        {
            base.OnLayoutCreated();

            WebView.SetWebViewClient(new CommonWebViewClient());
        }

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<CopyHelpViewModel>, CopyHelpViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindUrl(WebView, viewModel => viewModel.Url)
                      .BindVisibility(SendUsMessageButtonContainer, viewModel => viewModel.ShowSendEmail)
                      .BindClick(SendUsMessageButtonContainer, viewModel => viewModel.SendEmailCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The button's label is set once from localized strings rather than bound.
            SendUsMessageTextView.Text = MobileStrings.Copy_SendUsAMessage;
        }

        private TextView SendUsMessageTextView => FindViewById<TextView>(Resource.Id.sendEmailText);
        private ConstraintLayout SendUsMessageButtonContainer => FindViewById<ConstraintLayout>(Resource.Id.sendEmailButtonContainer);

        /// <summary>
        /// Supplies the base class with the web view from this layout, so URL loading and the
        /// client set above act on webViewContent.
        /// </summary>
        protected override Android.Webkit.WebView WebView => FindViewById<Android.Webkit.WebView>(Resource.Id.webViewContent);
    }
}
