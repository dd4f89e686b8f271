/*
 * Describes the inverted rate display: bid and ask as formatted strings, each with its own trend
 * direction, all as value source view models. It raises property change notifications and is
 * disposable.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview.MainTab.Cards.Details
{
    using System;
    using System.ComponentModel;
    using Common.Domain.Symbols.Trend;
    using Common.ViewModels.Threading;
    using Common.ViewModels.ValueSources;

    public interface IInvertedRateViewModel : IViewModelWithRaisePropertyChanged, INotifyPropertyChanged, IDisposable
    {
        IValueSourceViewModel<string> Bid { get; }
        IValueSourceViewModel<string> Ask { get; }
        
        IValueSourceViewModel<TrendDirection> BidTrendDirection { get; }
        IValueSourceViewModel<TrendDirection> AskTrendDirection { get; }
    }
}
