/*
 * Tracks chart data for one symbol and frame period: load state, history paging, errors, and
 * commands run against the data. It raises InitialLoaded, HistoryLoaded with an int,
 * LiveDataUpdated with an int and a bool, ErrorHandled and IsLoadingChanged. Index lookups map
 * between positions and DateTimeKey open times.
 */
using Common.Domain.ChartFrames;
using Common.Domain.TrendBars;
using System;

namespace Common.Domain.Chart.ChartSource
{
    public interface IChartSourceToken : IDisposable
    {
        string SymbolName { get; }
        ChartFramePeriod FramePeriod { get; }

        int Count { get; }
        bool IsInitialLoaded { get; }
        bool IsLoading { get; }
        bool HasMoreHistory { get; }

        IChartSourceError Error { get; }

        void LoadHistoryAsync();
        event Action InitialLoaded;
        event Action<int> HistoryLoaded;
        event Action<int, bool> LiveDataUpdated;
        event Action ErrorHandled;
        event Action IsLoadingChanged;

        void InvokeCommand(IChartSourceCommand command);

        DateTimeKey GetOpenTimeByIndex(int index);
        int GetIndexByOpenTime(DateTimeKey openTime, bool estimate);
    }
}
