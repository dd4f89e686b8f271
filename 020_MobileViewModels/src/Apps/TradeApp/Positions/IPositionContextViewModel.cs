/*
 * Describes a position's context for display: net profit as text and as a nullable value, margin
 * text, nullable protection distances, the entry quote and a nullable estimated close quote. It
 * raises property change notifications and is disposable.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions
{
    using System;
    using Common.Domain.Symbols.Quotes;
    using System.ComponentModel;

    public interface IPositionContextViewModel : INotifyPropertyChanged, IDisposable
    {
        string NetProfitText { get; }
        decimal? NetProfit { get; }
        string MarginText { get; }
        decimal? StopLossDistance { get; }
        decimal? TakeProfitDistance { get; }
        Quote EntryPrice { get; }
        Quote? EstimatedClosePrice { get; }
    }
}
