/*
 * Describes a view model for a group of aggregated positions, shown with a symbol name and side,
 * that expands into individual position view models through IExpandableGroup. It exposes the
 * aggregated domain object, nullable price, profit and entry time, a profit sign, close and
 * expand-toggle commands, and a thread-safe formatted size. Implementations are disposable, so
 * whoever creates a group must dispose it.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.Aggregated
{
    using Commands;
    using Common.Domain;
    using Common.Domain.Trading.Positions;
    using Common.Domain.Trading.Positions.Aggregation;
    using Common.ViewModels.Collections;
    using Common.ViewModels.Threading;
    using System;
    using Mobile.ViewModels.ValueSources.Threading;

    public interface IAggregatedPositionViewModel: IViewModelWithRaisePropertyChanged, IExpandableGroup<IPositionViewModel>, IDisposable
    {
        IAggregatedPosition AggregatedPosition { get; }
        string SymbolName { get; }
        TradeSide Side { get; }
        decimal? Price { get; }
        decimal? NetProfit { get; }
        ProfitSign NetProfitSign { get; }
        DateTime? EntryTime { get; }
        IMobileCommand CloseCommand { get; }
        IMobileCommand ToggleIsExpandedCommand { get; }
        IThreadSafeValueSourceViewModel<string> FormattedSize { get; }
    }
}
