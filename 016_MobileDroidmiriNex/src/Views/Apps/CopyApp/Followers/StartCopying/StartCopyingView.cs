/*
 * Full-screen fragment where the user picks a trading account and enters an amount to invest
 * before running the start-copying command. The title, fees and warnings child views each receive
 * their own sub view model through data-context bindings, and each child then binds itself.
 * Account data comes through AccountSelectorViewModel: the combo box items, the selected account's
 * deposit currency, and the broker texts. OnLayoutCreated gives the combo box its template
 * selector, and Localize fills the static labels. The content stays hidden behind a progress bar
 * until IsInitialized is true.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.RoiChart;
using Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying.AccountSelector;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.ComboBoxes;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.CopyApp.Followers.StartCopying;
using MvvmCross.Binding.BindingContext;
using View = Android.Views.View;

namespace Mobile.Droid.miriNex.Views.Apps.CopyApp.Followers.StartCopying;

public class StartCopyingView : BaseFullScreenFragment<IStartCopyingViewModel>
{
    /// <summary>
    /// The base fragment inflates this layout, and the FindViewById getters below then resolve
    /// inside it.
    /// </summary>
    protected override int LayoutId => Resource.Layout.view_start_copying;

    private StrategyProviderTitleView TitleView => FindViewById<StrategyProviderTitleView>(Resource.Id.TitleView);
    private StartCopyingFeesView FeesView => FindViewById<StartCopyingFeesView>(Resource.Id.FeesView);
    private StartCopyingWarningsView WarningsView => FindViewById<StartCopyingWarningsView>(Resource.Id.WarningsView);
    private TextView AmountTitleTextView => FindViewById<TextView>(Resource.Id.AmountTitleTextView);
    private TextView CurrencyNameTextView => FindViewById<TextView>(Resource.Id.CurrencyNameTextView);
    private NumericControl AmountNumericControl => FindViewById<NumericControl>(Resource.Id.AmountNumericControl);
    private TextView AvailableFundsTextView => FindViewById<TextView>(Resource.Id.AvailableFundsTextView);
    private ImageView InfoImageView => FindViewById<ImageView>(Resource.Id.InfoImageView);
    private Button StartCopyingButton => FindViewById<Button>(Resource.Id.StartCopyingButton);
    private TextView AccountWarningTextView => FindViewById<TextView>(Resource.Id.AccountWarningTextView);
    private Button ManageAccountsButton => FindViewById<Button>(Resource.Id.ManageAccountsButton);
    /// <summary>
    /// A ConstraintLayout Group applies its visibility to every view it references, so the bindings
    /// below can show or hide whole sections at once.
    /// </summary>
    private Group ManageAccountsGroup => FindViewById<Group>(Resource.Id.ManageAccountsGroup);
    private Group StartCopyingGroup => FindViewById<Group>(Resource.Id.StartCopyingGroup);

    private ComboBoxWithMultipleLayouts AccountSelectorComboBox => FindViewById<ComboBoxWithMultipleLayouts>(Resource.Id.AccountSelectorComboBox);
    private TextView AccountTextView => FindViewById<TextView>(Resource.Id.AccountTextView);
    private ImageView AccountSelectorInfoButton => FindViewById<ImageView>(Resource.Id.AccountSelectorInfoButton);
    private TextView BrokerNameTextView => FindViewById<TextView>(Resource.Id.BrokerNameTextView);
    private TextView BrokerDetailsTextView => FindViewById<TextView>(Resource.Id.BrokerDetailsTextView);

    private ConstraintLayout MainContainer => FindViewById<ConstraintLayout>(Resource.Id.MainContainer);
    private SmallProgressBar ProgressBar => FindViewById<SmallProgressBar>(Resource.Id.ProgressBar);

    protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<IStartCopyingViewModel>, IStartCopyingViewModel> bindingSet)
    {
        base.CreateBindings(view, bindingSet);

        bindingSet.BindText(AvailableFundsTextView, vm => vm.AvailableFundsFormatted);
        // The binding path runs through SelectedAccount.Account, so the currency label follows
        // whichever account is selected in the combo box.
        bindingSet.BindText(CurrencyNameTextView, vm => vm.AccountSelectorViewModel.SelectedAccount.Account.DepositCurrency);
        bindingSet.BindClick(AccountSelectorInfoButton, vm => vm.AccountSelectorViewModel.InfoTooltipCommand);
        bindingSet.BindText(BrokerNameTextView, vm => vm.AccountSelectorViewModel.BrokerTitle);
        bindingSet.BindText(BrokerDetailsTextView, vm => vm.AccountSelectorViewModel.BrokerDetails);

        // The amount binding is set up with validation. MaxDigitsAfterDot is tied to AssetDigits,
        // so the control's decimal limit updates whenever AssetDigits changes.
        bindingSet.BindNumericWithValidation(AmountNumericControl, vm => vm.Amount)
            .BindProperty(AmountNumericControl, v => v.MaxDigitsAfterDot, vm => vm.AssetDigits);

        // Each child view gets its own sub view model as its data context and builds its own
        // bindings against it. The fees view's bindings, for example, live in its own class.
        bindingSet.BindDataContext(TitleView, vm => vm.StrategyProviderTitleViewModel);
        bindingSet.BindDataContext(FeesView, vm => vm.FeesViewModel);
        bindingSet.BindDataContext(WarningsView, vm => vm.WarningsViewModel);

        bindingSet.BindClick(StartCopyingButton, vm => vm.StartCopyingCommand);
        bindingSet.BindClick(InfoImageView, vm => vm.ShowAmountInfoCommand);

        // The same IsVisible value drives both groups, one directly and one inverted. The account
        // selector with the start controls and the manage-accounts prompt therefore replace each
        // other.
        bindingSet.BindVisibility(StartCopyingGroup, vm => vm.AccountSelectorViewModel.IsVisible)
            .BindInvertedVisibility(ManageAccountsGroup, vm => vm.AccountSelectorViewModel.IsVisible)
            .BindClick(ManageAccountsButton, vm => vm.ManageAccountsCommand)
            .BindComboBoxWithMultipleLayouts(AccountSelectorComboBox, vm => vm.AccountSelectorViewModel.AccountSelectorItems, vm => vm.AccountSelectorViewModel.SelectedAccount);

        // Until IsInitialized becomes true, the main container is hidden and the progress bar is
        // shown in its place.
        bindingSet.BindVisibility(MainContainer, vm => vm.IsInitialized)
            .BindInvertedVisibility(ProgressBar, vm => vm.IsInitialized);
    }

    protected override void OnLayoutCreated()
    {
        base.OnLayoutCreated();

        // The combo box is only reachable once the layout exists, so the template selector is
        // assigned here rather than in the bindings. It picks a layout for each account selector
        // item.
        AccountSelectorComboBox.ItemTemplateSelector = new AccountSelectorTemplateSelector();
    }

    protected override void Localize(View view)
    {
        base.Localize(view);

        AmountTitleTextView.Text = MobileStrings.AmountToInvest;
        // The button label is uppercased in code, using the default ToUpper of the localized
        // string.
        StartCopyingButton.Text = MobileStrings.StartCopying.ToUpper();
        AccountTextView.Text = MobileStrings.Account;
        AccountWarningTextView.Text = MobileStrings.YouDontHaveLinkedTradingAccountsAvailableForCopying;
        ManageAccountsButton.Text = MobileStrings.ManageAccounts;
    }
}
