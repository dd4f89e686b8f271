using System;
using dorlaTor.API.Collections;

namespace dorlaTor.API
{
    /// <summary>
    /// The bars of one symbol and time frame, oldest first.
    /// </summary>
    public interface Bars : IReadonlyList<Bar>
    {
        new Bar this[int index] { get; }

        Bar LastBar { get; }

        /// <summary>
        /// Last(0) is the newest bar, Last(1) the one before it.
        /// </summary>
        Bar Last(int index);

        TimeFrame TimeFrame { get; }

        string SymbolName { get; }

        TimeSeries OpenTimes { get; }

        DataSeries OpenPrices { get; }

        DataSeries HighPrices { get; }

        DataSeries LowPrices { get; }

        DataSeries ClosePrices { get; }

        DataSeries TickVolumes { get; }

        DataSeries MedianPrices { get; }

        DataSeries TypicalPrices { get; }

        DataSeries WeightedPrices { get; }

        int LoadMoreHistory();

        void LoadMoreHistoryAsync();

        void LoadMoreHistoryAsync(Action<BarsHistoryLoadedEventArgs> callback);

        event Action<BarsHistoryLoadedEventArgs> HistoryLoaded;

        event Action<BarsHistoryLoadedEventArgs> Reloaded;

        event Action<BarsTickEventArgs> Tick;

        event Action<BarOpenedEventArgs> BarOpened;
    }
}
