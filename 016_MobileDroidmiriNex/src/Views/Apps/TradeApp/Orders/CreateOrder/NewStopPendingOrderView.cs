/*
 * Builds the stop pending order tab of the new order screen by wiring the widgets of one layout to
 * a NewStopPendingOrderTabWrapperViewModel through an MvvmCross fluent binding set. CreateBindings
 * connects the symbol spinner, the Buy and Sell buttons, the quote and price-change text and the
 * comment field, and hands each composite control its own sub view model. Localize fills in the
 * header and hint text that the bindings do not set. Each widget is looked up by id in the
 * inflated view every time it is read, so any of them is usable only after the layout has been
 * inflated.
 */
using System.Linq.Expressions;
using Android.Content;
using Android.Views;
using Android.Widget;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder;
using AndroidX.ConstraintLayout.Widget;
using Mobile.Droid.miriNex.Views.Controls.Spinner;
using Mobile.Domain.Application;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending;
using Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder.Pending.Stop;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Converters;
using MvvmCross.Binding;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Droid.Views;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.CreateOrder
{
    public class NewStopPendingOrderView :
        NewOrderTabFragmentBase<NewStopPendingOrderTabWrapperViewModel>
    {
        /// <summary>
        /// The layout inflated for this tab; every Resource.Id looked up below must exist in it, or
        /// FindViewById returns null.
        /// </summary>
        protected override int LayoutId => Resource.Layout.NewOrder_StopPending_View;

        protected override void CreateBindings(
            View view,
            MvxFluentBindingDescriptionSet<BaseFragment<NewStopPendingOrderTabWrapperViewModel>, NewStopPendingOrderTabWrapperViewModel> bindingSet)
        {
            // Base bindings run first, then the bindings specific to this layout are added to the
            // same set.
            base.CreateBindings(view, bindingSet);

            // The item view creator is set before the items source is bound, so the adapter has it
            // when the symbol list first arrives.
            SymbolSelectorSpinner.Adapter.SetItemViewCreator(SymbolSelectorItemView.CreateAndInitialize);

            bindingSet.BindItemsSource(
                    SymbolSelectorSpinner,
                    vm => vm.SymbolSelectorViewModel.Symbols)
                .BindSelectedItem(SymbolSelectorSpinner, vm => vm.SymbolSelectorViewModel.SelectedSymbol);

            // Each composite control gets a sub view model as its data context, so its inner
            // bindings resolve against that sub view model rather than the tab wrapper.
            bindingSet.BindDataContext(
                EntryPriceControl,
                vm => vm.EntryPriceViewModel);

            bindingSet.BindDataContext(
                PendingOrderExpiryControl,
                vm => vm.ExpiryViewModel);

            bindingSet.BindDataContext(
                TakeProfitControl,
                vm => vm.TakeProfitViewModel);

            bindingSet.BindDataContext(
                StopLossControl,
                vm => vm.StopLossViewModel);

            bindingSet.Bind(SellButton)
                .For(btn => btn.Enabled)
                .To(vm => vm.IsSellEnabled);

            // Both buttons bind TwoWay to the same TradeSide through opposite converters, so a
            // Sell side marks only Sell as selected, and a change in a button's selection flows
            // back to TradeSide.
            bindingSet.BindIsSelected(SellButton, vm => vm.TradeSide, TradeSideSellToTrueBuyToFalseConverter.Instance, MvxBindingMode.TwoWay);

            // Sell shows the Bid quote and Buy shows the Ask quote.
            bindingSet.Bind(SellButton)
                .For(btn => btn.Quote)
                .To(vm => vm.SymbolQuotesViewModel.Bid);

            bindingSet.Bind(BuyButton)
                .For(btn => btn.Quote)
                .To(vm => vm.SymbolQuotesViewModel.Ask);

            bindingSet.BindIsSelected(BuyButton, vm => vm.TradeSide, TradeSideBuyToTrueSellToFalseConverter.Instance, MvxBindingMode.TwoWay);

            bindingSet.BindText(
                    CommentEditText,
                    vm => vm.Comment);

            bindingSet.BindText(
                BidAskTextView,
                vm => vm.SymbolQuotesViewModel.BidAskDescription);

            bindingSet.BindText(
                ChangeHighLowTextView,
                vm => vm.ChangeHighLowDescriptionViewModel.Value);

            bindingSet.BindDataContext(
                SizeWithExpectedMarginControl,
                vm => vm.SizeWithExpectedMarginViewModel);
        }

        protected override void Localize(View view)
        {
            base.Localize(view);

            // The symbol header text comes from a provider resolved on each call, while the
            // comment hint comes from the shared MobileStrings.
            var stringsProvider =
                RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>();

            SymbolSelectorHeaderTextView.Text = stringsProvider.Symbol;
            CommentEditText.Hint = MobileStrings.Comment;
        }
        
        /// <summary>
        /// These properties cache nothing: each read calls FindViewById on View again, so they are
        /// valid only while the fragment's view exists.
        /// </summary>
        private SymbolStopLossControl StopLossControl => View
            .FindViewById<SymbolStopLossControl>(Resource.Id.NewOrder_StopPendingView_StopLossControl);

        private SymbolTakeProfitControl TakeProfitControl => View
            .FindViewById<SymbolTakeProfitControl>(Resource.Id.NewOrder_StopPendingView_TakeProfitControl);

        private PendingOrderExpiryControl PendingOrderExpiryControl => View
            .FindViewById<PendingOrderExpiryControl>(Resource.Id.NewOrder_StopPendingView_PendingOrderExpiryControl);

        private EntryPriceControl EntryPriceControl => View
            .FindViewById<EntryPriceControl>(Resource.Id.NewOrder_StopPendingView_EntryPriceControl);

        private BindableSpinner SymbolSelectorSpinner => View
            .FindViewById<BindableSpinner>(Resource.Id.NewOrder_StopPendingView_SymbolSelectorSpinner);

        private SellSelectableButton SellButton => View
            .FindViewById<SellSelectableButton>(Resource.Id.NewOrder_StopPendingView_SellButton);

        private BuySelectableButton BuyButton => View
            .FindViewById<BuySelectableButton>(Resource.Id.NewOrder_StopPendingView_BuyButton);

        private DecoratedEditText CommentEditText => View
            .FindViewById<DecoratedEditText>(Resource.Id.NewOrder_StopPendingView_CommentEditText);

        private SizeWithExpectedMarginControl SizeWithExpectedMarginControl => View
            .FindViewById<SizeWithExpectedMarginControl>(Resource.Id.NewOrder_StopPendingView_SizeWithExpectedMarginControl);

        private TextView ChangeHighLowTextView => View
            .FindViewById<TextView>(Resource.Id.NewOrder_StopPendingView_ChangeHighLowTextView);

        private TextView BidAskTextView => View
            .FindViewById<TextView>(Resource.Id.NewOrder_StopPendingView_BidAskTextView);

        private TextView SymbolSelectorHeaderTextView => View
            .FindViewById<TextView>(Resource.Id.NewOrder_StopPendingView_SymbolSelectorHeaderTextView);

        /// <summary>
        /// Supplies the base class with this layout's place order button, which is a
        /// ConstraintLayout rather than a Button widget.
        /// </summary>
        protected override ConstraintLayout PlaceOrderButton => View
            .FindViewById<ConstraintLayout>(Resource.Id.NewOrder_StopPendingView_PlaceOrderButton);
    }
}
