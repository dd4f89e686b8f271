/*
 * Builds the form for creating a price alert and binds it to an ICreateNewAlertContentViewModel.
 * The form has a symbol spinner, Bid/Ask and Lower/Higher switches, a stepped price field, a popup
 * checkbox, a comment field and a create button. CreateBindings declares the bindings and Localize
 * sets the fixed labels; both call the base hook first. The spinner's items, its selection and the
 * quote text for the selected symbol come from the nested SymbolSelectorViewModel. Pressing the
 * button runs CreateAlertCommand.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.ViewModels.Apps.TradeApp.PriceAlerts.SetPriceAlert;
using Mobile.ViewModels.Converters;
using Android.Views;
using MvvmCross.Binding.Droid.Views;
using Mobile.LocalizedStrings;
using System.Linq.Expressions;
using MvvmCross.Platform.Converters;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Domain.Application;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.PriceAlerts.SetPriceAlert
{
    /// <summary>
    /// Register exposes the class to Java under this name, which layout XML can use to declare the
    /// view.
    /// </summary>
    [Register("ctrader.CreateNewAlertContentView")]
    public class CreateNewAlertContentView : BindableView<CreateNewAlertContentView, ICreateNewAlertContentViewModel>
    {
        /// <summary>
        /// Each control property calls FindViewById again on every access, so it finds its control
        /// only after the layout named by LayoutId is in the view tree.
        /// </summary>
        private Button SetPriceAlertButton => this.FindViewById<Button>(Resource.Id.createPriceAlertButton);
        private CheckBox ShowPopupCheckbox => this.FindViewById<CheckBox>(Resource.Id.showPopupCheckbox);
        private DecoratedEditText CommentEditText => this.FindViewById<DecoratedEditText>(Resource.Id.priceAlertCommentEditText);
        private TextView ConditionTypeTextView => this.FindViewById<TextView>(Resource.Id.currentConditionTypeTextView);
        private TextView SpotPriceTextView => this.FindViewById<TextView>(Resource.Id.currentQuoteLabelTextView);
        private TextView SpotPriceTypeTextView => this.FindViewById<TextView>(Resource.Id.currentSpotPriceTypeTextView);
        private TextView SymbolBidAskQuotesTextView => this.FindViewById<TextView>(Resource.Id.symbolCurrentQuotesTextView);
        private TextView SymbolNameSpinnerTitleTextView => this.FindViewById<TextView>(Resource.Id.symbolNameTextView);
        private TwoSideSwitch ConditionTypeSwitch => this.FindViewById<TwoSideSwitch>(Resource.Id.conditionTypeSwitch);
        private TwoSideSwitch PriceTypeSwitch => this.FindViewById<TwoSideSwitch>(Resource.Id.quoteTypeSwitch);
        private IncrementableNumericControl IncrementableNumericControl => this.FindViewById<IncrementableNumericControl>(Resource.Id.spotPriceIncrementableControl);
        private BindableSpinner SymbolSelector => this.FindViewById<BindableSpinner>(Resource.Id.symbolSpinner);

        public CreateNewAlertContentView(Context context) : base(context)
        {
        }

        /// <summary>
        /// Android layout inflation calls this two-argument constructor when the view is declared
        /// in XML.
        /// </summary>
        public CreateNewAlertContentView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        protected override int LayoutId => Resource.Layout.PriceAlertsCreateNewAlertContentLayout;

        protected override void CreateBindings(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<CreateNewAlertContentView, ICreateNewAlertContentViewModel> bindingSet)
        {
            base.CreateBindings(bindingSet);

            // The row creator is set on the adapter before the items are bound, so every symbol
            // row is built by SymbolSelectorItemView.CreateAndInitialize.
            SymbolSelector.Adapter.SetItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);

            bindingSet.BindItemsSource(SymbolSelector, vm => vm.SymbolSelectorViewModel.Symbols);
            // The selected symbol is bound separately from the list, and the quote text below
            // reads SelectedSymbolQuotes from the same nested view model.
            bindingSet.BindSelectedItem(SymbolSelector, vm => vm.SymbolSelectorViewModel.SelectedSymbol);
            bindingSet.BindText(SymbolBidAskQuotesTextView, vm => vm.SymbolSelectorViewModel.SelectedSymbolQuotes);
            bindingSet.BindChecked(ShowPopupCheckbox, vm => vm.ShowPopup);
            // Only the price uses BindWithValidation, which takes the literal "SpotPrice" next to
            // the expression vm => vm.SpotPrice; the two should stay in step if the property is
            // renamed.
            bindingSet.BindWithValidation(IncrementableNumericControl, "SpotPrice", vm => vm.SpotPrice);
            bindingSet.BindText(CommentEditText, vm => vm.Comment);
            bindingSet.BindClick(SetPriceAlertButton, vm => vm.CreateAlertCommand);
            // The two strings are the switch's labels in the order Bid, Ask. The converter maps
            // SpotPriceType to whether the switch's right item is selected.
            bindingSet.BindTwoSideSwitch(PriceTypeSwitch, vm => vm.SpotPriceType, MobileStrings.Bid, MobileStrings.Ask, SpotPriceTypeToIsSwitchRightItemSelectedConverter.Instance);
            // Same pattern as the price switch: labels Lower then Higher, with ConditionType
            // mapped through its own right-item converter.
            bindingSet.BindTwoSideSwitch(ConditionTypeSwitch, vm => vm.ConditionType, MobileStrings.ConditionType_Lower, MobileStrings.ConditionType_Higher, ConditionTypeToIsSwitchRightItemSelectedConverter.Instance);
            
            // StepSize follows PipSize, so one step moves the price by one pip; with a PipSize of
            // 0.0001, 1.2345 becomes 1.2346.
            bindingSet.Bind(IncrementableNumericControl).For(v => v.StepSize).To(vm => vm.PipSize);
        }

        protected override void Localize()
        {
            base.Localize();
            
            // This title is resolved through RootResolver on each Localize call from
            // IBrokerSpecificStringsProvider, while the other labels come from MobileStrings.
            SymbolNameSpinnerTitleTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().SelectSymbol;
            SpotPriceTypeTextView.Text = MobileStrings.NotifyMeWhen;
            ConditionTypeTextView.Text = MobileStrings.Is;
            SpotPriceTextView.Text = MobileStrings.OrEqualTo;
            
            ShowPopupCheckbox.Text = MobileStrings.SetPriceAlertView_ShowPopup;
            CommentEditText.Hint = MobileStrings.Comment;
            SetPriceAlertButton.Text = MobileStrings.SetPriceAlertView_CreateAlert;
        }
    }
}
