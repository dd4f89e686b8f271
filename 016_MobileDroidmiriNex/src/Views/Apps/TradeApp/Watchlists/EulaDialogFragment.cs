/*
 * Dialog that tells the user the licence agreement has been updated and offers two actions, each
 * bound to its own view-model command: acknowledge and continue, or see more details. All texts
 * are fixed localized strings set in Localize, and only the two clicks are data-bound.
 */
using System.Linq.Expressions;
using Android.Views;
using Android.Widget;
using Mobile.LocalizedStrings;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Settings;
using Mobile.Droid.ViewModels.AgreementConfirm;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Watchlists
{
    public sealed class EulaDialogFragment : BaseDialogFragment<IEulaViewModel>
    {
        protected override int LayoutId => Resource.Layout.fragment_eula;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseDialogFragment<IEulaViewModel>, IEulaViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // These click bindings are the only link to the view model, so whether the dialog
            // closes after either button depends entirely on the commands.
            bindingSet.BindClick(AcknowledgeAndContinueButton, vm => vm.AcknowledgeAndContinueCommand);
            bindingSet.BindClick(MoreDetailsButton, vm => vm.MoreDetailsCommand);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            HeaderTextView.Text = MobileStrings.AgreementConfirm_OurEulaForMiriNexHasBeenUpdated;
            DescriptionTextView.Text = MobileStrings.AgreementConfirm_EndUserLicenseAgreementHasBeenUpdated;
            MoreDetailsButton.Text = MobileStrings.AgreementConfirm_MoreDetails;
            AcknowledgeAndContinueButton.Text = MobileStrings.AgreementConfirm_AcknowledgeAndContinue;
        }

        /// <summary>
        /// Each getter searches the view tree on every access instead of caching the result.
        /// </summary>
        private TextView HeaderTextView => FindViewById<TextView>(Resource.Id.HeaderTextView);
        private TextView DescriptionTextView => FindViewById<TextView>(Resource.Id.DescriptionTextView);
        private Button MoreDetailsButton => FindViewById<Button>(Resource.Id.MoreDetailsButton);
        private Button AcknowledgeAndContinueButton => FindViewById<Button>(Resource.Id.AcknowledgeAndContinueButton);
    }
}
