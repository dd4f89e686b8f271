/*
 * Shows a deal ticket tab where the user picks a symbol, trade side, size, stop loss, take profit,
 * comment and a market-order flag. Prebind first blocks until the view model's initialization has
 * finished and then fills the symbol spinner. CreateBindings then links each control to a view
 * model property through MvvmCross fluent bindings, and Localize sets the fixed texts. The control
 * properties look their views up again on every access, so they work only after the layout has
 * been inflated.
 */
using Android.Views;
using MvvmCross.Binding.BindingContext;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.ViewModels.Converters;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.ViewModels;
using Mobile.Droid.miriNex.Converters;
using Android.Widget;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Market.Elronex;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.Droid.Infrastructure.Views;
using Mobile.Domain.Application;
using Mobile.ViewModels.Localization;
using Mobile.LocalizedStrings;
using AndroidX.ConstraintLayout.Widget;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder.Elronex
{
    public class NewDealTicketTabView : NewMarketOrderTabViewBase<ElronexNewDealTicketTabViewModelWrapperViewModel>
    {
        #region Properties

        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(NewDealTicketTabView));
        /// <summary>
        /// None of these lookups is cached; each read searches the view tree again.
        /// </summary>
        private CheckBox MarketOrderCheckBox => FindViewById<CheckBox>(Resource.Id.marketOrderCheckBox);
        private TextView TabInfoMessageTextView => View.FindViewById<TextView>(Resource.Id.newMarketOrderInfoMessageTextView);
        private DecoratedEditText CommentEditText => View.FindViewById<DecoratedEditText>(Resource.Id.commentEditText);
        private SymbolStopLossControl StopLossControl => View.FindViewById<SymbolStopLossControl>(Resource.Id.newMarketOrderStopLossControl);
        private SymbolTakeProfitControl TakeProfitControl => View.FindViewById<SymbolTakeProfitControl>(Resource.Id.newMarketOrderTakeProfitControl);
        private LinearLayout TabInfoMessage => View.FindViewById<LinearLayout>(Resource.Id.newMarketOrderInfoMessageLayout);
        private BuySelectableButton BuyButton => View.FindViewById<BuySelectableButton>(Resource.Id.buySelectableButton);
        private SellSelectableButton SellButton => View.FindViewById<SellSelectableButton>(Resource.Id.sellSelectableButton);
        private BindableSpinner SymbolSelectorSpinner => View.FindViewById<BindableSpinner>(Resource.Id.symbolSelectorSpinner);
        private SizeWithExpectedMarginControl SizeWithExpectedMarginControl => View.FindViewById<SizeWithExpectedMarginControl>(Resource.Id.sizeControl);
        private TextView ButtonsSubtitleTextView => View.FindViewById<TextView>(Resource.Id.buttonsSubtitleTextView);
        private TextView BidAskTextView => View.FindViewById<TextView>(Resource.Id.bidAskTextView);
        private TextView SymbolSelectorHeaderTextView => View.FindViewById<TextView>(Resource.Id.symbolSelectorHeaderTextView);
        protected override ConstraintLayout PlaceOrderButton => View.FindViewById<ConstraintLayout>(Resource.Id.newMarketOrderButtonFrameLayout);
        protected override int LayoutId => Resource.Layout.new_deal_ticket_tab_layout;
        public override InflatePriority InflatePriority { get; set; } = InflatePriority.Normal;

        #endregion

        #region MvvmCross

        public override bool Prebind(ElronexNewDealTicketTabViewModelWrapperViewModel viewModel)
        {
            _logger.Info("Start to wait ViewModel initialization");
            // Blocks the calling thread until initialization completes, because the symbol list
            // and the selected symbol read below must already be filled.
            viewModel.Initialization.Wait();
            _logger.Info("ViewModel initialization wait completed");

            base.Prebind(viewModel);

            // The item view creator is set before ItemsSource so that the spinner rows are built
            // with SymbolSelectorItemView.
            SetSymbolSelectorAdapterItemViewCreator();
            SymbolSelectorSpinner.ItemsSource = viewModel.SymbolSelectorViewModel.Symbols;
            // The selected symbol's position in the list becomes the spinner's position; the false
            // argument turns off the selection animation.
            SymbolSelectorSpinner.SetSelection(viewModel.SymbolSelectorViewModel.Symbols.IndexOf(viewModel.SymbolSelectorViewModel.SelectedSymbol), false);
            return true;
        }

        protected override void CreateBindings(View view, MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<BaseFragment<ElronexNewDealTicketTabViewModelWrapperViewModel>, ElronexNewDealTicketTabViewModelWrapperViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // Repeated here so the adapter uses the same item view creator on this path as in
            // Prebind.
            SetSymbolSelectorAdapterItemViewCreator();
            bindingSet.BindSpinner(SymbolSelectorSpinner, vm => vm.SymbolSelectorViewModel.Symbols, vm => vm.SymbolSelectorViewModel.SelectedSymbol);
            // The child controls get sub view models as their data context, so their own bindings
            // resolve against those objects.
            bindingSet.BindDataContext(TakeProfitControl, vm => vm.TakeProfitViewModel);
            bindingSet.BindDataContext(StopLossControl, vm => vm.StopLossViewModel);
            bindingSet.BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel);
            bindingSet.BindText(CommentEditText, vm => vm.Comment);
            // The sell button shows the VWAP bid and the buy button below shows the VWAP ask.
            bindingSet.Bind(SellButton).For(btn => btn.Quote).To(vm => vm.VwapBidViewModel.Value);
            bindingSet.Bind(SellButton).For(btn => btn.Enabled).To(vm => vm.IsSellEnabled);
            // OneWayToSource means selecting the button writes TradeSide through the converter
            // (selected sell gives Sell), while changes to TradeSide in the view model do not
            // change the button's selected state.
            bindingSet.BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance, MvvmCross.Binding.MvxBindingMode.OneWayToSource);
            bindingSet.Bind(BuyButton).For(btn => btn.Quote).To(vm => vm.VwapAskViewModel.Value);
            bindingSet.BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance, MvvmCross.Binding.MvxBindingMode.OneWayToSource);
            bindingSet.BindText(BidAskTextView, vm => vm.SymbolQuotesViewModel.BidAskDescription);
            bindingSet.BindText(ButtonsSubtitleTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value);
            // The converter gives Gone for a null or empty message, so the info layout then takes
            // up no space; any other text makes it visible.
            bindingSet.BindVisibility(TabInfoMessage, vm => vm.TabInfoMessage, NullOrEmptyStringToGoneOtherwiseVisibleConverter.Instance);
            bindingSet.BindText(TabInfoMessageTextView, vm => vm.TabInfoMessage);
            bindingSet.BindChecked(MarketOrderCheckBox, model => model.IsMarketOrder);
        }

        private void SetSymbolSelectorAdapterItemViewCreator()
        {
            SymbolSelectorSpinner.Adapter.SetItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);
        }

        #endregion

        #region Localize

        /// <summary>
        /// Runs after the base localization, so these texts replace anything the base set on the
        /// same views.
        /// </summary>
        protected override void Localize(View view)
        {
            base.Localize(view);
            // The header text comes from a broker-specific strings provider resolved at call time,
            // while the comment hint and checkbox label come from the shared MobileStrings.
            SymbolSelectorHeaderTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
            CommentEditText.Hint = MobileStrings.Comment;
            MarketOrderCheckBox.Text = MobileStrings.MarketOrder;
        }

        #endregion
    }
}
