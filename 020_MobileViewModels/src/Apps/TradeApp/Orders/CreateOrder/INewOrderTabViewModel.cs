/*
 * Contract shared by the new order tabs. It exposes symbol quotes and a symbol selector, take
 * profit and stop loss view models, a settable trade side and comment, daily change, and a size
 * with expected margin view model. It also exposes the place order command together with a
 * thread-safe button description, a button title, a sell enabled flag and a change high/low
 * description source.
 */
using System.ComponentModel;
using JetBrains.Annotations;
using MvvmCross.Core.ViewModels;
using Common.Domain;
using Common.Domain.Trading.Protection;
using Common.ViewModels.Threading;
using Mobile.ViewModels.Apps.TradeApp.Orders.Controls.SizeWithExpectedMargin;
using Mobile.ViewModels.Apps.TradeApp.TradeTabs;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Controls.Base.StopLoss;
using Mobile.ViewModels.Controls.Base.TakeProfit;
using Mobile.ViewModels.DailyChange;
using Mobile.ViewModels.SymbolSelector;
using Mobile.ViewModels.Symbols;
using Mobile.ViewModels.Validation;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface INewOrderTabViewModel : ICreateOrderTabViewModel, IMvxViewModel, IViewModelWithRaisePropertyChanged,
        INotifyPropertyChanged, ITitleProvider, IViewModelWithValidation
    {
        IMobileSymbolQuotesViewModel SymbolQuotesViewModel { get; }

        ISymbolSelectorViewModel SymbolSelectorViewModel { get; }

        ISymbolTakeProfitViewModel TakeProfitViewModel { get; }

        ISymbolStopLossViewModel StopLossViewModel { get; }

        TradeSide TradeSide { get; set; }

        string Comment { get; set; }

        IDailyChangeValueSourceViewModel DailyChange { get; }

        /// <summary>
        /// Marked CanBeNull, so callers must check for null before binding the size control or
        /// reading its validation.
        /// </summary>
        [CanBeNull]
        ISizeWithExpectedMarginViewModel SizeWithExpectedMarginViewModel { get; }

        bool IsSellEnabled { get; }

        IThreadSafeValueSourceViewModel<string> ChangeHighLowDescriptionViewModel { get; }

        INavigationCommand PlaceOrderCommand { get; }

        IThreadSafeValueSourceViewModel<string> PlaceOrderButtonDescriptionViewModel { get; }

        string CreateOrderButtonTitle { get; }
    }
}
