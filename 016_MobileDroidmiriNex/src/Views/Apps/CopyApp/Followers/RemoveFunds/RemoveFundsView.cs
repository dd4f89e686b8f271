/*
 * Shows the screen where a copy follower takes funds out of a strategy and wires its widgets to an
 * IRemoveFundsViewModel. Each widget is looked up by resource id in the fragment's layout.
 * CreateBindings links the amount entry, fee labels, tooltip buttons, warnings, account selector
 * and remove button to view model members. Localize fills the fixed captions from MobileStrings.
 * Prebind disables the remove button when the view model is attached.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.ViewModels.Converters;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.RemoveFunds;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.RemoveFunds
{
    public class RemoveFundsView : BaseFullScreenFragment<IRemoveFundsViewModel>
    {
        /// <summary>
        /// The layout inflated for this fragment; every resource id used below must exist in it, or
        /// FindViewById returns nothing for that widget.
        /// </summary>
        protected override int LayoutId => Resource.Layout.view_follower_remove_funds;

        /// <summary>
        /// Each of these properties calls FindViewById on every access rather than caching, so it
        /// must only be used once the layout has been inflated.
        /// </summary>
        private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.titleView);
        private ComboBoxWithMultipleLayouts AccountSelectorComboBox => FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.accountSelectorComboBox);
        /// <summary>
        /// Despite its resource id, this label is given the "to account" caption in Localize and is
        /// shown or hidden together with the account selector.
        /// </summary>
        private TextView ToAccountTextView => FindViewById<TextView>(Resource.Id.accountBalanceLabel);

        private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.brokerNameTextView);
        private TextView BrokerDetailsTextView => FindViewById<TextView>(Resource.Id.brokerDetailsTextView);
        private ImageView AccountSelectorInfoButton => FindViewById<ImageView>(Resource.Id.accountSelectorInfoButton);

        private NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.amountToRemoveTextView);
        private TextView CurrencyNameTextView => FindViewById<TextView>(Resource.Id.currencyNameTextView);
        private TextView AmountToRemoveTextView => FindViewById<TextView>(Resource.Id.amountToRemoveTitleTextView);
        private TextView FeesToBeChargedTitleTextView => FindViewById<TextView>(Resource.Id.feesToBeChargedTitleTextView);

        private TextView PerformanceFeeTitleTextView => FindViewById<TextView>(Resource.Id.performanceFeeTitleTextView);
        private TextView AvailableToRemoveTitleTextView => FindViewById<TextView>(Resource.Id.availableToRemoveTitleTextView);
        private TextView PerformanceFeeValueString => FindViewById<TextView>(Resource.Id.performanceFeeValueTextView);
        private ImageView PerformanceFeeInfoButton => FindViewById<ImageView>(Resource.Id.performanceFeeInfoButton);
        private TextView ManagementFeeTitleTextView => FindViewById<TextView>(Resource.Id.managementFeeTitleTextView);
        private TextView ManagementFeeValueString => FindViewById<TextView>(Resource.Id.managementFeeValueTextView);
        private ImageView ManagementFeeFeeInfoButton => FindViewById<ImageView>(Resource.Id.managementFeeInfoButton);
        private ImageView RemoveFundsInfoButton => FindViewById<ImageView>(Resource.Id.removeFundsInfoButton);

        private TextView WarningMessageTextView => FindViewById<TextView>(Resource.Id.warningMessageTextView);

        private TextView WarningMessageAboutDeactivateStopLossTextView => FindViewById<TextView>(Resource.Id.warningMessageAboutDeactivateStopLossTextView);
        private ImageView WarningMessageAboutDeactivateStopLossInfoButton => FindViewById<ImageView>(Resource.Id.warningMessageAboutDeactivateStopLossStopLossInfoButton);
        private FrameLayout WarningMessageAboutDeactivateStopLossLayout => FindViewById<FrameLayout>(Resource.Id.warningMessageAboutDeactivateStopLossLayout);
        private Button RemoveFundsButton => FindViewById<Button>(Resource.Id.removeFundsButton);
        private TextView EquityTextView => FindViewById<TextView>(Resource.Id.equityTextView);
        private ConstraintLayout MainContainer => FindViewById<ConstraintLayout>(Resource.Id.mainContainer);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progressBar);

        /// <summary>
        /// Base bindings are created first, then every widget below is tied to a member of the view
        /// model, including members of nested child view models.
        /// </summary>
        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IRemoveFundsViewModel>, IRemoveFundsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            bindingSet.BindClick(AccountSelectorInfoButton, vm => vm.AccountSelectorViewModel.InfoTooltipCommand);
            bindingSet.BindText(BrokerNameTextView, vm => vm.AccountSelectorViewModel.BrokerTitle);
            bindingSet.BindText(BrokerDetailsTextView, vm => vm.AccountSelectorViewModel.BrokerDetails);

            // The amount is bound two-way with validation, so typed input flows back into
            // vm.Amount. The number of decimal places allowed follows the currency's digit count;
            // for example, a value of 2 limits input to two digits after the dot.
            bindingSet.BindNumericWithValidation(AmountNumericControl, vm => vm.Amount, bindMode: MvvmCross.Binding.MvxBindingMode.TwoWay);
            bindingSet.BindProperty(AmountNumericControl, v => v.MaxDigitsAfterDot, vm => vm.CurrencyDigitsViewModel.Value);
            bindingSet.BindText(CurrencyNameTextView, vm => vm.CurrencyNameViewModel.Value);

            // The title view gets a child view model as its whole data context rather than a
            // single property.
            bindingSet.BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel);

            bindingSet.BindText(PerformanceFeeValueString, vm => vm.PerformanceFeeString);
            bindingSet.BindClick(PerformanceFeeInfoButton, vm => vm.OpenPerformanceFeeTooltipCommand);

            bindingSet.BindClick(RemoveFundsInfoButton, vm => vm.RemoveFundsInfoTooltipCommand);
            bindingSet.BindText(ManagementFeeValueString, vm => vm.ManagementFeeString);
            bindingSet.BindClick(ManagementFeeFeeInfoButton, vm => vm.OpenManagementFeeTooltipCommand);
            bindingSet.BindClick(RemoveFundsButton, vm => vm.RemoveFundsCommand);

            // StringFormatConverter receives the localized template as its parameter and inserts
            // the bound value into it, so the label shows the full sentence and not just the bare
            // amount.
            bindingSet.BindText(AvailableToRemoveTitleTextView, vm => vm.AvailableToRemoveString, StringFormatConverter.Instance, MobileStrings.Copy_RemoveFunds_AvailableToRemove__0);
            bindingSet.BindText(EquityTextView, vm => vm.FormattedEquityViewModel.Value, StringFormatConverter.Instance, MobileStrings.Copy_AddFunds_EquityTemplate);

            bindingSet.BindVisibility(WarningMessageTextView, vm => vm.IsWarningMessageVisible);
            // Binds to the Value of a wrapped flag rather than a plain bool, so visibility follows
            // changes inside that wrapper.
            bindingSet.BindVisibility(WarningMessageAboutDeactivateStopLossLayout, vm => vm.IsWarningMessageAboutDeactivatedOfStopLossVisible.Value);
            bindingSet.BindClick(WarningMessageAboutDeactivateStopLossInfoButton, vm => vm.OpenWarningAboutDeactivateEquityStopLossTooltipCommand);

            // The template selector is assigned directly on the combo box, not through the binding
            // set, and is in place before the items binding is declared.
            AccountSelectorComboBox.ItemTemplateSelector = new AccountSelectorTemplateSelector();

            // The fluent calls return the binding set, so these chained bindings all go into the
            // same set. The label, the combo box and the info button share one visibility flag, so
            // the account selector area appears or disappears as a unit.
            bindingSet.BindVisibility(ToAccountTextView, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindVisibility(AccountSelectorComboBox, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindVisibility(AccountSelectorInfoButton, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindComboBoxWithMultipleLayouts(AccountSelectorComboBox, vm => vm.AccountSelectorViewModel.AccountSelectorItems, vm => vm.AccountSelectorViewModel.SelectedAccount);

            // The content and the progress bar use the same flag in opposite senses. While
            // IsInitialized is false, only the spinner shows; once it turns true, the content
            // replaces it.
            bindingSet.BindVisibility(MainContainer, vm => vm.IsInitialized).BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);
        }

        /// <summary>
        /// Fixed captions are set once here rather than bound, because they do not depend on the
        /// view model.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            AmountToRemoveTextView.Text = MobileStrings.AmountToRemove;

            FeesToBeChargedTitleTextView.Text = MobileStrings.Copy_FeesToBeChargedTitle;
            PerformanceFeeTitleTextView.Text = MobileStrings.PerformanceFeeColon;
            ManagementFeeTitleTextView.Text = MobileStrings.ManagementFeeColon;

            WarningMessageTextView.Text = MobileStrings.Copy_RemoveFundsWarningText;
            WarningMessageAboutDeactivateStopLossTextView.Text = MobileStrings.YourEquityStopLossWillBeRemoved;

            RemoveFundsButton.Text = MobileStrings.RemoveFunds;

            ToAccountTextView.Text = MobileStrings.ToAccount;
        }

        /// <summary>
        /// The remove button starts disabled as soon as a view model is attached, so it cannot be
        /// pressed before any bindings run. The base result is ignored and true is always returned.
        /// </summary>
        public override bool Prebind(IRemoveFundsViewModel viewModel)
        {
            base.Prebind(viewModel);
            RemoveFundsButton.Enabled = false;

            return true;
        }
    }
}
