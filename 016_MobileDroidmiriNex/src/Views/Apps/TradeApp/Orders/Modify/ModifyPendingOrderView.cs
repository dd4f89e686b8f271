/*
 * Builds a full-screen page for editing a pending order, laid out from PageModifyPendingOrder. It
 * points each sub-control's data context at the matching child view model, wires the Cancel and
 * Modify buttons to commands, and shows live bid, ask and change figures. Localize then sets the
 * fixed button and label texts. Each control reference below is a property that calls FindViewById
 * on every access, so controls are found again in View each time rather than cached.
 */
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using Mobile.Domain.Application;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Controls;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Droid.miriNex.Views.Controls.Protections;
using Mobile.Droid.miriNex.Views.Main;
using Mobile.LocalizedStrings;
using Mobile.ViewModels;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify;
using Mobile.ViewModels.Converters;
using Mobile.ViewModels.Localization;

namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.Orders.Modify
{
    /// <summary>
    /// Bindings and localization both run through overrides of the base fragment. Every control
    /// they use is resolved from the inflated View at that moment.
    /// </summary>
    public class ModifyPendingOrderView : BaseFullScreenFragment<ModifyPendingOrderViewModel>
    {
        #region Protected Methods

        /// <summary>
        /// Layout resource that the base fragment inflates. Every Resource.Id looked up below must
        /// exist in it, or the lookup yields null.
        /// </summary>
        protected override int LayoutId => Resource.Layout.PageModifyPendingOrder;

        protected override void CreateBindings(View view, MvxFluentBindingDescriptionSet<BaseFragment<ModifyPendingOrderViewModel>, ModifyPendingOrderViewModel> bindingSet)
        {
            // The base bindings are created first, and this page's bindings are appended to the
            // same set.
            base.CreateBindings(view, bindingSet);

            // The size, take-profit, stop-loss, entry-price and expiry controls each get their own
            // child view model as data context. Each control then binds its own content against
            // that child.
            bindingSet.BindText(PendingOrderDescription, model => model.OrderDescription)
                .BindDataContext(SizeControlWithHeader, model => model.SizeViewModelWithDescription)
                .BindDataContext(PendingOrderTakeProfitControl, model => model.TakeProfitViewModel)
                .BindDataContext(PendingOrderStopLossControl, model => model.StopLossViewModel)
                .BindDataContext(EntryPriceControl, model => model.EntryPriceViewModel)
                .BindDataContext(PendingOrderExpiryControl, model => model.ExpiryViewModel)
                .BindProperty(EntryPriceControl, "ShowTriggerSide", model => model.IsStopOrStopLimitOrder)
                .BindClick(CancelButton, vm => vm.CancelCommand)
                .BindClick(ModifyButton, vm => vm.ModifyCommand)
                .BindText(BidTextView, vm => vm.SymbolQuotesViewModel.Bid, StringFormatConverter.Instance, MobileStrings.Bid_0)
                .BindText(AskTextView, vm => vm.SymbolQuotesViewModel.Ask, StringFormatConverter.Instance, MobileStrings.Ask_0)
                .BindText(ChangeHighLowTextView, vm => vm.ChangeHighLowDescriptionViewModel.Value)
                .BindVisibility(LimitRangeView, vm => vm.HasLimitRange)
                .BindWithValidation(LimitRangeNumericControl, vm => vm.LimitRange)
                .BindVisibility(SmallProgressBar, vm => vm.IsNeedToShowProgressBar)
                .BindInvertedVisibility(AllOtherContentExceptProgressBar, vm => vm.IsNeedToShowProgressBar);
        }

        protected override void Localize(View view)
        {
            // The base Localize runs first, and these assignments follow it.
            base.Localize(view);
            CancelButton.Text = MobileStrings.CancelOrder;
            ModifyButton.Text = MobileStrings.Modify;
            LimitRangeTitleTextView.Text = MobileStrings.LimitRange;
            // The plural word for pips is taken from the broker-specific string provider resolved
            // at this moment, not from MobileStrings.
            LimitRangePipsTextView.Text = RootResolver.Instance.Resolve<IBrokerSpecificStringsProvider>().PipsInPlural;
        }

        #endregion

        #region Properties

        /// <summary>
        /// Expression-bodied lookups run a fresh FindViewById on every read, so repeated use in one
        /// method searches the view tree each time.
        /// </summary>
        IncrementableNumericControl LimitRangeNumericControl => View.FindViewById<IncrementableNumericControl>(Resource.Id.IncrementableNumericControlModifyLimitRange);
        LinearLayout LimitRangeView => View.FindViewById<LinearLayout>(Resource.Id.MenuItemLimitRange);
        TextView ChangeHighLowTextView => View.FindViewById<TextView>(Resource.Id.textViewModifyPendingOrderChangeHighLow);
        TextView AskTextView => View.FindViewById<TextView>(Resource.Id.TextViewAsk);
        TextView BidTextView => View.FindViewById<TextView>(Resource.Id.TextViewBid);
        PendingOrderExpiryControl PendingOrderExpiryControl => View.FindViewById<PendingOrderExpiryControl>(Resource.Id.SlidingPanelPendingOrderExpiry);
        PendingOrderStopLossControl PendingOrderStopLossControl => View.FindViewById<PendingOrderStopLossControl>(Resource.Id.PageCreatePendingOrderSlidingPanelStopLossPanel);
        TextView PendingOrderDescription => View.FindViewById<TextView>(Resource.Id.ModifyPendingOrderDescription);
        SizeControlWithHeader SizeControlWithHeader => View.FindViewById<SizeControlWithHeader>(Resource.Id.SizeControlWithHeader);
        PendingOrderTakeProfitControl PendingOrderTakeProfitControl => View.FindViewById<PendingOrderTakeProfitControl>(Resource.Id.PageCreatePendingOrderSlidingPanelTakeProfitPanel);
        EntryPriceControl EntryPriceControl => View.FindViewById<EntryPriceControl>(Resource.Id.SlidingPanelEntryPriceModifyOrder);
        Android.Widget.Button CancelButton => View.FindViewById<Android.Widget.Button>(Resource.Id.AccountSettingsPageLogOutButton);
        Android.Widget.Button ModifyButton => View.FindViewById<Android.Widget.Button>(Resource.Id.ModifyOrderModifyButton);
        TextView LimitRangeTitleTextView => View.FindViewById<TextView>(Resource.Id.TextViewLimitRange);
        TextView LimitRangePipsTextView => View.FindViewById<TextView>(Resource.Id.textView4);
        SmallProgressBar SmallProgressBar => View.FindViewById<SmallProgressBar>(Resource.Id.mainProgress);
        LinearLayout AllOtherContentExceptProgressBar => View.FindViewById<LinearLayout>(Resource.Id.ModifyOrderSubContainer);

        #endregion
    }
}
