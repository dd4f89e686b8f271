/*
 * Wraps a TrendBarsSourceData store for one symbol and time frame and exposes it through the Bars
 * interface and the obsolete MarketSeries members. The constructor builds a data series over each
 * stored column and average series over those, and registers each one under an identity with
 * RegisterSeries. Data changes reported by the base arrive in OnDataChanged, which compares the
 * bar count with _knownCount to tell opened bars from ticks. Every public event and history
 * callback is posted through the main-thread dispatcher, so handlers run later on the main thread,
 * not inside the caller's stack.
 */
namespace Mobile.CrossDomain.MarketApi
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using Common.Domain.ChartSource;
    using dorlaTor.API;
    using dorlaTor.API.Collections;
    using dorlaTor.API.Internals;
    using global::Mobile.CrossDomain.Collections;
    using global::Mobile.CrossDomain.MarketApi.ChartSourceSeries;
    using global::Mobile.CrossDomain.MarketApi.IndicatorSeries;
    using global::Mobile.CrossDomain.Series;
    using Core.Framework.Extension.Extensions;

    /// <summary>
    /// Exposes the trend bars of one symbol and time frame as Bars and MarketSeries. Median, typical
    /// and weighted prices are computed per bar from the stored prices.
    /// </summary>
    public class SmallBarsChartSource : SmallChartSourceBase<TrendBarsSourceData>, Bars, MarketSeries
    {
        /// <summary>
        /// All events and LoadMoreHistoryAsync callbacks are posted through this dispatcher rather
        /// than raised directly.
        /// </summary>
        private readonly IAlgoMainThreadDispatcher _mainThreadDispatcher;
        /// <summary>
        /// Converts stored UTC open times to algo time, both for OpenTimes and for the indexer.
        /// </summary>
        private readonly ISmallAlgoTimeService _smallAlgoTimeService;

        /// <summary>
        /// Bar count seen by the last data change, to tell a new bar from an update of the last one.
        /// </summary>
        private int _knownCount;

        /// <summary>
        /// The store is created here with the fixed argument 1000 and handed to the base together
        /// with the two controllers.
        /// </summary>
        public SmallBarsChartSource(string symbolName, TimeFrame timeFrame,
            ISmallIncomingIndicatorSeriesController smallIncomingIndicatorSeriesController, ISmallChartSourceController smallChartSourceController, ISmallAlgoTimeService smallAlgoTimeService,
            IAlgoMainThreadDispatcher mainThreadDispatcher) :
            base(symbolName, timeFrame, new TrendBarsSourceData(1000), smallIncomingIndicatorSeriesController, smallChartSourceController)
        {
            _smallAlgoTimeService = smallAlgoTimeService;
            _mainThreadDispatcher = mainThreadDispatcher;

            // OpenTimes is the only series given the time service; the price series take a stored
            // column directly.
            OpenTimes = new SmallChartSourceTimeSeries(this, Data.OpenTime, _smallAlgoTimeService);
            OpenPrices = new SmallChartSourceDataSeries(this, Data.Open);
            HighPrices = new SmallChartSourceDataSeries(this, Data.High);
            LowPrices = new SmallChartSourceDataSeries(this, Data.Low);
            ClosePrices = new SmallChartSourceDataSeries(this, Data.Close);
            TickVolumes = new SmallChartSourceDataSeries(this, Data.Volume);
            // (high + low) / 2, (high + low + close) / 3 and (high + low + 2 * close) / 4.
            MedianPrices = new SmallChartSourceAverageDataSeries(this, HighPrices, LowPrices);
            TypicalPrices = new SmallChartSourceAverageDataSeries(this, HighPrices, LowPrices, ClosePrices);
            // Passing ClosePrices twice doubles its weight. For high 10, low 6 and close 8, the
            // result is (10 + 6 + 8 + 8) / 4 = 8.
            WeightedPrices = new SmallChartSourceAverageDataSeries(this, HighPrices, LowPrices, ClosePrices, ClosePrices);
            // The legacy weighted price averages all four prices of the bar.
            DeprecatedWeightedPrices = new SmallChartSourceAverageDataSeries(this, OpenPrices, HighPrices, LowPrices, ClosePrices);

            // The stored columns use the shared MarketDataSeriesIdentities keys, while the derived
            // series use string literals. Renaming one of those properties therefore leaves its
            // registration key unchanged.
            RegisterSeries(MarketDataSeriesIdentities.OpenIdentity, OpenPrices);
            RegisterSeries(MarketDataSeriesIdentities.HighIdentity, HighPrices);
            RegisterSeries(MarketDataSeriesIdentities.LowIdentity, LowPrices);
            RegisterSeries(MarketDataSeriesIdentities.CloseIdentity, ClosePrices);
            RegisterSeries(MarketDataSeriesIdentities.TickVolumeIdentity, TickVolumes);
            RegisterSeries("MedianPrices", MedianPrices);
            RegisterSeries("TypicalPrices", TypicalPrices);
            RegisterSeries("WeightedPrices", WeightedPrices);
            RegisterSeries("DeprecatedWeightedPrices", DeprecatedWeightedPrices);

            // Routes every data change reported by the base to OnDataChanged, which decides which
            // events to post.
            DataChanged += OnDataChanged;
        }

        public TimeSeries OpenTimes { get; }

        public DataSeries OpenPrices { get; }

        public DataSeries HighPrices { get; }

        public DataSeries LowPrices { get; }

        public DataSeries ClosePrices { get; }

        public DataSeries TickVolumes { get; }

        public DataSeries MedianPrices { get; }

        public DataSeries TypicalPrices { get; }

        public DataSeries WeightedPrices { get; }

        /// <summary>
        /// Private; apart from its registration, it is exposed only as MarketSeries.Weighted.
        /// </summary>
        private DataSeries DeprecatedWeightedPrices { get; }

        public event Action<BarsHistoryLoadedEventArgs> HistoryLoaded;

        public event Action<BarsHistoryLoadedEventArgs> Reloaded;

        /// <summary>
        /// Posted for every live change, after BarOpened when the change added bars.
        /// </summary>
        public event Action<BarsTickEventArgs> Tick;

        public event Action<BarOpenedEventArgs> BarOpened;

        /// <summary>
        /// The args are built inside the posted action, with the count captured at the time of the
        /// call.
        /// </summary>
        public override void RaiseHistoryLoaded(int count)
        {
            // An empty load raises nothing, as for ticks.
            if (count == 0)
            {
                return;
            }

            _mainThreadDispatcher.BeginInvokeOnMainThread("HistoryLoaded", () => HistoryLoaded.Raise(new BarsHistoryLoadedEventArgs(this, count)));
        }

        /// <summary>
        /// Unlike RaiseHistoryLoaded, this posts Reloaded even when count is 0.
        /// </summary>
        public override void RaiseReloaded(int count)
        {
            _mainThreadDispatcher.BeginInvokeOnMainThread("Reloaded", () => Reloaded.Raise(new BarsHistoryLoadedEventArgs(this, count)));
        }

        /// <summary>
        /// A change from index 0 is a history load or reload and raises nothing here. A live change
        /// raises Tick, and BarOpened first when it added bars.
        /// </summary>
        private void OnDataChanged(int changeStartIndex)
        {
            // Example: with 100 known bars, a change at index 99 that leaves the count at 100
            // posts only Tick. A change that makes the count 101 posts BarOpened and then Tick.
            var count = OriginalCount;
            var isNewBar = count > _knownCount;
            // Updated before the index-0 check, so bars added by a history load are not later
            // taken for a newly opened bar.
            _knownCount = count;

            // Index 0 marks a history load or reload; their events come from RaiseHistoryLoaded
            // and RaiseReloaded instead.
            if (changeStartIndex == 0)
            {
                return;
            }

            if (isNewBar)
            {
                _mainThreadDispatcher.BeginInvokeOnMainThread("BarOpened", () => BarOpened.Raise(new BarOpenedEventArgs(this)));
            }

            _mainThreadDispatcher.BeginInvokeOnMainThread("Tick", () => Tick.Raise(new BarsTickEventArgs(this)));
        }

        /// <summary>
        /// Calls the base overload that takes a count callback. The base is asked to load even when
        /// callback is null; in that case nothing is posted.
        /// </summary>
        public void LoadMoreHistoryAsync(Action<BarsHistoryLoadedEventArgs> callback)
        {
            LoadMoreHistoryAsync(count =>
            {
                if (callback == null)
                {
                    return;
                }

                // The callback runs on the main thread after the base reports the count.
                _mainThreadDispatcher.BeginInvokeOnMainThread(() => callback.Invoke(new BarsHistoryLoadedEventArgs(this, count)));
            });
        }

        public Bar this[int index]
        {
            get
            {
                // Bounds are checked against OriginalCount: with 50 stored bars, indexes 0 to 49
                // are valid and 50 throws.
                if (index < 0 || index >= OriginalCount)
                {
                    throw new ArgumentOutOfRangeException(nameof(index));
                }

                // Every access builds a new Bar from the columns and converts the UTC open time to
                // algo time.
                return new Bar(_smallAlgoTimeService.UtcToAlgoTime(Data.OpenTime[index].DateTime), Data.Open[index], Data.High[index], Data.Low[index], Data.Close[index], Data.Volume[index]);
            }
        }

        /// <summary>
        /// When Count is 0, the index is -1 and the indexer throws ArgumentOutOfRangeException.
        /// </summary>
        public Bar LastBar => this[Count - 1];

        /// <summary>
        /// Counts back from the last bar: Last(0) is LastBar and Last(1) is the bar before it.
        /// </summary>
        public Bar Last(int index) => this[Count - 1 - index];

        /// <summary>
        /// Enumeration is delegated to ReadonlyListEnumerator over this list of bars.
        /// </summary>
        public IEnumerator<Bar> GetEnumerator() => new ReadonlyListEnumerator<Bar>(this);

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// The obsolete MarketSeries members forward to the Bars series under older names.
        /// </summary>
        [Obsolete]
        DataSeries MarketSeries.Open => OpenPrices;

        [Obsolete]
        DataSeries MarketSeries.High => HighPrices;

        [Obsolete]
        DataSeries MarketSeries.Low => LowPrices;

        [Obsolete]
        DataSeries MarketSeries.Close => ClosePrices;

        [Obsolete]
        DataSeries MarketSeries.TickVolume => TickVolumes;

        [Obsolete]
        DataSeries MarketSeries.Median => MedianPrices;

        [Obsolete]
        DataSeries MarketSeries.Typical => TypicalPrices;

        /// <summary>
        /// Weighted maps to the four-price DeprecatedWeightedPrices, while WeightedClose maps to
        /// WeightedPrices.
        /// </summary>
        [Obsolete]
        DataSeries MarketSeries.Weighted => DeprecatedWeightedPrices;

        [Obsolete]
        DataSeries MarketSeries.WeightedClose => WeightedPrices;

        [Obsolete]
        TimeSeries MarketSeries.OpenTime => OpenTimes;

        /// <summary>
        /// Forwards to SymbolName.
        /// </summary>
        [Obsolete]
        string MarketSeries.SymbolCode => SymbolName;
    }
}
