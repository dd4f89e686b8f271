/*
 * Shows the "become a strategy provider" tab. It gives a fixed summary, a field showing the view
 * model's Link, and Copy and Share buttons bound to the matching commands. Binding and
 * localization both run from base-class hooks. The bound link follows the view model, while every
 * label is set once from MobileStrings.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.StrategyProviders;
using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.StrategyProviders
{
    /// <summary>
    /// Registers the type with the Android runtime under an explicit Java class name instead of a
    /// generated one. Renaming or moving the C# class leaves that Java name as it is.
    /// </summary>
    [Android.Runtime.Register("mobile.droid.ctrader.views.apps.copyapp.strategyproviders.BecomeStrategyProviderTabView")]
    public class BecomeStrategyProviderTabView : BaseFullScreenFragment<IBecomeStrategyProviderTabViewModel>
    {
        #region Properties

        protected override int LayoutId => Resource.Layout.BecomeStrategyProviderTabView;
        
        private TextView SummaryTextView => FindViewById<TextView>(Resource.Id.SummaryTextView);

        private TextView LinkDescriptionTextView => FindViewById<TextView>(Resource.Id.LinkDescriptionTextView);

        /// <summary>
        /// Although the id suggests an input field, it is fetched as a plain TextView. Only its
        /// Text is bound, so TextView is enough here.
        /// </summary>
        private TextView LinkTextInputEditText => FindViewById<TextView>(Resource.Id.LinkTextInputEditText);

        private ImageTextButton CopyButton => FindViewById<ImageTextButton>(Resource.Id.CopyButton);

        private ImageTextButton ShareButton => FindViewById<ImageTextButton>(Resource.Id.ShareButton);

        #endregion

        #region Methods
        
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IBecomeStrategyProviderTabViewModel>, IBecomeStrategyProviderTabViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);
            
            // Only the link text comes from the view model; the summary and description beside it
            // are static strings set in Localize.
            bindingSet.BindText(LinkTextInputEditText, vm => vm.Link);
            
            bindingSet.BindClick(CopyButton, vm => vm.CopyCommand);
            bindingSet.BindClick(ShareButton, vm => vm.ShareCommand);
        }
        
        /// <summary>
        /// Calls the base first, then assigns fixed texts. These labels are not bound, so they do
        /// not change afterwards unless Localize runs again.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            
            SummaryTextView.Text = MobileStrings.BecomeStrategyProviderTabView_BecomeStrategyProviderToEarnMoreByBroadcastingYourTradingStrategiesWithCTraderCopy;
            LinkDescriptionTextView.Text = MobileStrings.BecomeStrategyProviderTabView_UseButtonsBelowToGetTheLink;
            CopyButton.Text = MobileStrings.Copy;
            ShareButton.Text = MobileStrings.Share;
        }

        #endregion
    }
}
