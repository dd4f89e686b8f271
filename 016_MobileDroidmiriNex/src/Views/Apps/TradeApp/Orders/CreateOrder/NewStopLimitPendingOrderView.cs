/*
 * Binds the stop-limit pending-order tab's layout to its wrapper view model and sets its static
 * labels. Each control property looks its view up in the fragment's View on every read, so these
 * properties only work once that View exists. CreateBindings runs the base bindings first. It then
 * wires the symbol spinner, the nested entry-price, expiry, take-profit, stop-loss and size
 * controls to child view models, the buy and sell buttons to the shared TradeSide and quotes, and
 * the limit range to its value and validation error. Localize sets the header, hint and
 * limit-range texts after the base localization.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using MvvmCross.Binding.BindingContext;
using Mobile.Domain.Application;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.StopLimit;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;
using Mobile.LocalizedStrings;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
    /// <summary>
    /// Stop-limit variant of the new-order tab, typed to its wrapper view model so bindings can
    /// reach both wrapper members and Content.
    /// </summary>
    public class NewStopLimitPendingOrderView : NewOrderTabFragmentBase<NewStopLimitPendingOrderTabWrapperViewModel>
    {
        /// <summary>
        /// These properties do not cache their views; each read calls FindViewById again on the
        /// current View.
        /// </summary>
        private IncrementableNumericControl LimitRangeNumericControl => View.FindViewById<IncrementableNumericControl>(Resource.Id.stopLimitOrderLimitRange);
        private SizeWithExpectedMarginControl SizeWithExpectedMarginControl => View.FindViewById<SizeWithExpectedMarginControl>(Resource.Id.sizeWithExpectedMarginControl);
        private DecoratedEditText CommentEditText => View.FindViewById<DecoratedEditText>(Resource.Id.commentTextField);
        private BuySelectableButton BuyButton => View.FindViewById<BuySelectableButton>(Resource.Id.place_new_stoplimit_order_buy_btn);
        private SellSelectableButton SellButton => View.FindViewById<SellSelectableButton>(Resource.Id.place_new_stoplimit_order_sell_btn);
        private SymbolStopLossControl StopLossControl=> View.FindViewById<SymbolStopLossControl>(Resource.Id.SymbolStopLossControl);
        private SymbolTakeProfitControl TakeProfitControl => View.FindViewById<SymbolTakeProfitControl>(Resource.Id.SymbolTakeProfitControl);
        private PendingOrderExpiryControl PendingOrderExpiryControl => View.FindViewById<PendingOrderExpiryControl>(Resource.Id.PendingOrderExpiryControl);
        private EntryPriceControl EntryPriceControl => View.FindViewById<EntryPriceControl>(Resource.Id.entryPriceControl);
        private BindableSpinner SymbolSelectorSpinner => View.FindViewById<BindableSpinner>(Resource.Id.symbol_selector_spinner);

        private TextView ChangeHighLowTextView => View.FindViewById<TextView>(Resource.Id.place_new_stoplimit_order_change_high_low_text_view);

        private TextView BidAskTextView => View.FindViewById<TextView>(Resource.Id.place_new_stoplimit_order_bid_ask_text_view);

        private TextView LimitRangePipsTextView => View.FindViewById<TextView>(Resource.Id.limit_range_textview_pips);

        private TextView LimitRangeTitleTextView => View.FindViewById<TextView>(Resource.Id.limit_range_title_textview);
        private TextView SymbolSelectorHeaderTextView => View.FindViewById<TextView>(Resource.Id.symbol_selector_text_view);

        /// <summary>
        /// Supplies the base class with this layout's own place-order button, since the resource id
        /// differs per order type.
        /// </summary>
        protected override ConstraintLayout PlaceOrderButton => View.FindViewById<ConstraintLayout>(Resource.Id.place_new_stoplimit_order_place_order_btn);


        /// <summary>
        /// Layout inflated for this tab; all the resource ids above must exist in it or the lookups
        /// return null.
        /// </summary>
        protected override int LayoutId => Resource.Layout.new_stop_limit_pending_order_view;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<NewStopLimitPendingOrderTabWrapperViewModel>, NewStopLimitPendingOrderTabWrapperViewModel> bindingSet)
        {
            base.CreateBindings(view, bindingSet);

            // The item view creator is set before the items source is bound, so rows built for the
            // bound symbols use SymbolSelectorItemView.
            SymbolSelectorSpinner.Adapter.SetItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);

            bindingSet.BindItemsSource(SymbolSelectorSpinner, vm => vm.SymbolSelectorViewModel.Symbols);
            bindingSet.BindSelectedItem(SymbolSelectorSpinner, vm => vm.SymbolSelectorViewModel.SelectedSymbol);

            bindingSet.BindDataContext(EntryPriceControl, vm => vm.EntryPriceViewModel);

            bindingSet.BindDataContext(PendingOrderExpiryControl, vm => vm.ExpiryViewModel);

            bindingSet.BindDataContext(TakeProfitControl, vm => vm.TakeProfitViewModel);

            bindingSet.BindDataContext(StopLossControl, vm => vm.StopLossViewModel);

            bindingSet.Bind(SellButton).For(btn => btn.Enabled).To(vm => vm.IsSellEnabled);
            // Buy and Sell bind the same TradeSide two-way with opposite converters. A tap on
            // either button writes back to TradeSide, and both buttons' selection states are then
            // recomputed from it.
            bindingSet.BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance, MvvmCross.Binding.MvxBindingMode.TwoWay);
            // Sell shows the bid and Buy shows the ask, since a sell order fills at the bid and a
            // buy order at the ask.
            bindingSet.Bind(SellButton).For(btn => btn.Quote).To(vm => vm.SymbolQuotesViewModel.Bid);

            bindingSet.Bind(BuyButton).For(btn => btn.Quote).To(vm => vm.SymbolQuotesViewModel.Ask);
            bindingSet.BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance, MvvmCross.Binding.MvxBindingMode.TwoWay);

            bindingSet.BindText(CommentEditText, vm => vm.Comment);

            bindingSet.BindText(BidAskTextView, vm => vm.SymbolQuotesViewModel.BidAskDescription);
            bindingSet.BindText(ChangeHighLowTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value);

            bindingSet.BindDataContext(SizeWithExpectedMarginControl, vm => vm.SizeWithExpectedMarginViewModel);
            // Value and error come from Content rather than the wrapper. The error is read from
            // Content.Errors under the key "LimitRange", which must match the key the view model
            // uses when it reports that error.
            bindingSet.BindWithValidation(LimitRangeNumericControl, vm => vm.Content.LimitRange, vm => vm.Content.Errors["LimitRange"]);
        }

        protected override void Localize(View view)
        {
            // Base labels are set first so the texts below are applied after them.
            base.Localize(view);

            // Symbol and pip wording come from the broker-specific provider resolved from the root
            // container, while the comment hint and the limit-range title use the shared
            // MobileStrings.
            SymbolSelectorHeaderTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().Symbol;
            CommentEditText.Hint = MobileStrings.Comment;
            LimitRangeTitleTextView.Text = MobileStrings.LimitRange;
            LimitRangePipsTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().PipsInPlural;
        }
    }
}
