/*
 * Contract for the full-screen screen that modifies a pending order. It has child view models for
 * entry price, expiry, stop loss, take profit and size, plus daily change, symbol quotes, an order
 * description and thread-safe digit info. Modify and cancel commands act on the order. LimitRange
 * comes with a HasLimitRange flag, and IsStopOrStopLimitOrder flags the order kind.
 */
using MvvmCross.Core.ViewModels;
using System;
using System.ComponentModel;
using Common.Domain;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Apps.TradeApp.Orders.Modify.ChildViewModels;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.SizeControl;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.ValueSources.Threading;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.LabelSize;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.Modify
{
    public interface IModifyPendingOrderViewModel : IFullScreenViewModel, INavigatableViewModel, IAnalyticIdProvider, IMvxViewModel, INotifyPropertyChanged, ITitleProvider, IDisposable
    {
         IModifyOrderEntryPriceViewModel EntryPriceViewModel { get; }
         
         IModifyOrderExpiryViewModel ExpiryViewModel { get; }
         
         IModifyOrderStopLossViewModel StopLossViewModel { get; }
         
         IModifyOrderTakeProfitViewModel TakeProfitViewModel { get; }

         ISizeViewModelWithDescription SizeViewModelWithDescription { get; }

         IDailyChangeValueSourceViewModel DailyChange { get; }

         string OrderDescription { get; }
         
         IMobileSymbolQuotesViewModel SymbolQuotesViewModel { get; }
         
         decimal LimitRange { get; }

         IMobileCommand CancelCommand { get; }
         
         IMobileCommand ModifyCommand { get; }

		 bool IsStopOrStopLimitOrder { get; }

         bool HasLimitRange { get; }

         IThreadSafeValueSourceViewModel<DigitsInfo> DigitsInfoViewModel { get; }
    }
}
