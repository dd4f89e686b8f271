/*
 * Contract for the market range control used when creating an order, which adds validation and a
 * nullable spot price.
 */
using System.ComponentModel;
using MvvmCross.Core.ViewModels;
using Common.Domain.Symbols.Quotes;
using Mobile.ViewModels.Controls.Base.MarketRange;
using Mobile.ViewModels.Validation;

namespace Mobile.ViewModels.Apps.TradeApp.Orders.CreateOrder
{
    public interface ICreateOrderMarketRangeViewModel : IMarketRangeViewModel, IMvxViewModel, INotifyPropertyChanged, IViewModelWithValidation
    {
        Quote? SpotPrice { get; }
    }
}
