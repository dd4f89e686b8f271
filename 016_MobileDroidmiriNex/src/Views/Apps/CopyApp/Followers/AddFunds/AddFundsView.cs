/*
 * Shows a full-screen form for adding money from a chosen account and binds its widgets to an
 * IAddFundsViewModel. CreateBindings connects the widgets to the view model: the title, broker and
 * account selector, equity and available funds, the amount input and the commands. Localize fills
 * in the fixed labels. Prebind disables the add button when the view model is attached. Each
 * widget property runs FindViewById on every access instead of caching the result, so these
 * properties only work once the layout named by LayoutId has been inflated.
 */
using Android.Content;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.AddFunds;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platform.Converters;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.AddFunds
{
    public class AddFundsView : BaseFullScreenFragment<IAddFundsViewModel>
    {
        private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.title);

        /// <summary>
        /// Amount input whose value is bound with validation, and whose decimal precision follows
        /// the currency in CreateBindings.
        /// </summary>
        private NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.amountValue);
        private ImageView InfoImageView => FindViewById<ImageView>(Resource.Id.info_image);

        private Button AddFundsButton => FindViewById<Button>(Resource.Id.addFundsButton);

        private TextView WarningMessageTextView => FindViewById<TextView>(Resource.Id.warningMessage);
        private TextView EquityTextView => FindViewById<TextView>(Resource.Id.equity);
        private TextView AvailableFundsTextView => FindViewById<TextView>(Resource.Id.availableFunds);
        private TextView AmountTitleTextView => FindViewById<TextView>(Resource.Id.amountTitle);
        private TextView CurrencyNameTextView => FindViewById<TextView>(Resource.Id.currencyName);

        /// <summary>
        /// The account selector has three related views: this combo box, the "from account" title
        /// and the info button. All three share one visibility flag.
        /// </summary>
        private ComboBoxWithMultipleLayouts AccountSelectorComboBox => FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.accountSelectorComboBox);
        private TextView FromAccountTextView => FindViewById<TextView>(Resource.Id.fromAccountTitle);
        private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.brokerName);
        private TextView BrokerDetailsTextView => FindViewById<TextView>(Resource.Id.brokerDetails);
        private ImageView AccountSelectorInfoButton => FindViewById<ImageView>(Resource.Id.accountInfoBtn);

        /// <summary>
        /// The whole form. It stays hidden until the view model is initialized, while ProgressBar
        /// shows in its place.
        /// </summary>
        private AndroidX.ConstraintLayout.Widget.ConstraintLayout MainContainer => FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.mainAddFunds);
        private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.progress_bar);

        protected override int LayoutId => Resource.Layout.AddFundsView;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IAddFundsViewModel>, IAddFundsViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The equity and available funds bindings pass a localized template as the converter
            // parameter to StringFormatConverter, so the bound value is placed inside that
            // template's text.
            bindingSet
                .BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel)
                .BindClick(AccountSelectorInfoButton, vm => vm.AccountSelectorViewModel.InfoTooltipCommand)
                .BindText(BrokerNameTextView, vm => vm.AccountSelectorViewModel.BrokerTitle)
                .BindText(BrokerDetailsTextView, vm => vm.AccountSelectorViewModel.BrokerDetails)
                .BindText(EquityTextView, vm => vm.FormattedEquityViewModel.Value, StringFormatConverter.Instance, MobileStrings.Copy_AddFunds_EquityTemplate)
                .BindText(AvailableFundsTextView, vm => vm.AvailableFundsString, StringFormatConverter.Instance, MobileStrings.Copy_AddFunds_AvailableFundsTemplate)
                .BindText(CurrencyNameTextView, vm => vm.CurrencyNameViewModel.Value)
                .BindNumericWithValidation(AmountNumericControl, vm => vm.Amount)
                .BindProperty(AmountNumericControl, v => v.MaxDigitsAfterDot, vm => vm.CurrencyDigitsViewModel.Value)
                .BindVisibility(WarningMessageTextView, vm => vm.IsWarningMessageVisible)
                .BindVisibility(AccountSelectorComboBox, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindVisibility(FromAccountTextView, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindVisibility(AccountSelectorInfoButton, vm => vm.AccountSelectorViewModel.IsVisible)
                .BindClick(AddFundsButton, vm => vm.AddFundsCommand);

            // The template selector is assigned before the items binding below is added, so it is
            // already in place when account items are bound to the combo box.
            AccountSelectorComboBox.ItemTemplateSelector = new AccountSelectorTemplateSelector();

            bindingSet
                .BindComboBoxWithMultipleLayouts(AccountSelectorComboBox, vm => vm.AccountSelectorViewModel.AccountSelectorItems, vm => vm.AccountSelectorViewModel.SelectedAccount);

            // Visibility and inverted visibility use the same IsInitialized flag, so only one of
            // the form and the spinner shows at a time.
            bindingSet
                .BindClick(InfoImageView, vm => vm.OpenAmountTooltipCommand)
                .BindVisibility(MainContainer, vm => vm.IsInitialized)
                .BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);
        }

        /// <summary>
        /// Sets text that does not change with the view model. The title, broker and amount texts
        /// come from bindings instead.
        /// </summary>
        protected override void Localize(View? view)
        {
            base.Localize(view);

            WarningMessageTextView.Text = MobileStrings.Copy_AddFunds_WarningMessage;
            AmountTitleTextView.Text = MobileStrings.Copy_AddFunds_AmountToAdd;
            AddFundsButton.Text = MobileStrings.AddFunds;
            FromAccountTextView.Text = MobileStrings.FromAccount;
        }

        public override bool Prebind(IAddFundsViewModel viewModel)
        {
            base.Prebind(viewModel);

            // The add button starts disabled. No code in this class turns it back on.
            AddFundsButton.Enabled = false;

            return true;
        }
    }
}
