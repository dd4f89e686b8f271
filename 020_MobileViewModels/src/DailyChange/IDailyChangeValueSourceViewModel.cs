/*
 * Daily price change as a percentage, as pips and as a change type, with property notifications
 * and a parameterless ValueSourceInvalidated event.
 */
using System;
using System.ComponentModel;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;

namespace Mobile.ViewModels.DailyChange
{
    public interface IDailyChangeValueSourceViewModel : INotifyPropertyChanged, IDisposable
    {
        decimal PriceDeviationInPercentage { get; }

        decimal PriceDeviationInPips { get; }

        DailyChangeType Type { get; }

        event Action ValueSourceInvalidated;
    }
}
