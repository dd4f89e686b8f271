/*
 * Presents stored tick data as a chart source that serves it three ways: as Ticks, as Bars and as
 * the obsolete MarketSeries. Every bar is a single tick. Open, high, low, close and the derived
 * price series are all built over the bid column, and tick volume is fixed at 1. Times are
 * converted from UTC to algo time on each read through the time service. History loaded and reload
 * notifications are posted to the main thread through the dispatcher, and each one reaches both
 * tick and bar subscribers. Subscribing to live Tick or BarOpened events is not supported.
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
    using Core.Framework.Extension.Extensions;

    public class SmallTicksChartSource : SmallChartSourceBase<TicksSourceData>, Ticks, Bars, MarketSeries
    {
        /// <summary>
        /// Every tick counts as volume 1, both in TickVolumes and in each Bar built by the indexer.
        /// </summary>
        private const int FixedVolume = 1;
        private readonly IAlgoMainThreadDispatcher _mainThreadDispatcher;
        private readonly ISmallAlgoTimeService _smallAlgoTimeService;

        public SmallTicksChartSource(string symbolName, TimeFrame timeFrame, 
            ISmallIncomingIndicatorSeriesController smallIncomingIndicatorSeriesController, ISmallChartSourceController smallChartSourceController, ISmallAlgoTimeService smallAlgoTimeService, 
            IAlgoMainThreadDispatcher mainThreadDispatcher) : 
            base(symbolName, timeFrame, new TicksSourceData(1000), smallIncomingIndicatorSeriesController, smallChartSourceController)
        {
            _smallAlgoTimeService = smallAlgoTimeService;
            _mainThreadDispatcher = mainThreadDispatcher;

            // All price series share Data.Bid. Example: a tick with bid 1.1000 and ask 1.1002
            // gives 1.1000 for open, high, low, close, median, typical and weighted.
            OpenTimes = new SmallChartSourceTimeSeries(this, Data.OpenTime, _smallAlgoTimeService);
            OpenPrices = new SmallChartSourceDataSeries(this, Data.Bid);
            HighPrices = new SmallChartSourceDataSeries(this, Data.Bid);
            LowPrices = new SmallChartSourceDataSeries(this, Data.Bid);
            ClosePrices = new SmallChartSourceDataSeries(this, Data.Bid);
            TickVolumes = new SmallChartSourceFixedValueDataSeries(this, FixedVolume);
            MedianPrices = new SmallChartSourceDataSeries(this, Data.Bid);
            TypicalPrices = new SmallChartSourceDataSeries(this, Data.Bid);
            WeightedPrices = new SmallChartSourceDataSeries(this, Data.Bid);
            DeprecatedWeightedPrices = new SmallChartSourceDataSeries(this, Data.Bid);

            // Each series is registered with the base class under its own key. OpenTimes is not
            // registered, while the private DeprecatedWeightedPrices is.
            RegisterSeries("OpenF2D7E41F-4DE3-4CFE-B6EC-74E8C7E6D5A5", OpenPrices);
            RegisterSeries("HighF609D765-8A08-43F3-81FE-0C6BD5FA95EF", HighPrices);
            RegisterSeries("LowBC5961DF-2634-4040-BB9A-AD0067205984", LowPrices);
            RegisterSeries("CloseB65C52E1-F7C0-4E62-9C94-5BA8E8F0FCEF", ClosePrices);
            RegisterSeries("Tick VolumeE710B654-8E28-42ED-95B9-98B04388D934", TickVolumes);
            RegisterSeries("MedianPrices", MedianPrices);
            RegisterSeries("TypicalPrices", TypicalPrices);
            RegisterSeries("WeightedPrices", WeightedPrices);
            RegisterSeries("DeprecatedWeightedPrices", DeprecatedWeightedPrices);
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
        /// Private, and reachable from outside only as MarketSeries.Weighted.
        /// </summary>
        private DataSeries DeprecatedWeightedPrices { get; }

        /// <summary>
        /// Private events that back the explicit Bars and Ticks event accessors, so bar and tick
        /// subscribers are kept in separate lists.
        /// </summary>
        private event System.Action<BarsHistoryLoadedEventArgs> BarsHistoryLoaded;
        private event System.Action<TicksHistoryLoadedEventArgs> TickHistoryLoaded;
        private event System.Action<BarsHistoryLoadedEventArgs> BarsReloaded;
        private event System.Action<TicksHistoryLoadedEventArgs> TickReloaded;

        public override void RaiseHistoryLoaded(int count)
        {
            // A count of zero raises nothing.
            if (count == 0)
            {
                return;
            }

            // Both events are raised in one dispatched action on the main thread, ticks first and
            // then bars.
            _mainThreadDispatcher.BeginInvokeOnMainThread("HistoryLoaded", () =>
            {
                TickHistoryLoaded.Raise(new TicksHistoryLoadedEventArgs(this, count));
                BarsHistoryLoaded.Raise(new BarsHistoryLoadedEventArgs(this, count));
            });
        }

        public override void RaiseReloaded(int count)
        {
            // Unlike RaiseHistoryLoaded, a reload is raised even when count is zero.
            _mainThreadDispatcher.BeginInvokeOnMainThread("Reloaded", () =>
            {
                TickReloaded.Raise(new TicksHistoryLoadedEventArgs(this, count));
                BarsReloaded.Raise(new BarsHistoryLoadedEventArgs(this, count));
            });
        }

        void Bars.LoadMoreHistoryAsync(Action<BarsHistoryLoadedEventArgs> callback)
        {
            // Wraps the base class load. A null callback is tolerated; otherwise the callback runs
            // on the main thread with the loaded count.
            LoadMoreHistoryAsync(count =>
            {
                if (callback == null)
                {
                    return;
                }
                _mainThreadDispatcher.BeginInvokeOnMainThread(() => callback.Invoke(new BarsHistoryLoadedEventArgs(this, count)));
            });
        }

        Bar Bars.this[int index]
        {
            get
            {
                // The bound is OriginalCount, while LastBar and Last index from Count.
                if (index < 0 || index >= OriginalCount)
                {
                    throw new ArgumentOutOfRangeException(nameof(index));
                }
                // A new Bar is built on every access, with its time converted from UTC to algo
                // time.
                return new Bar(_smallAlgoTimeService.UtcToAlgoTime(Data.OpenTime[index].DateTime), Data.Bid[index], Data.Bid[index], Data.Bid[index], Data.Bid[index], FixedVolume);
            }
        }

        /// <summary>
        /// On an empty source this reads index -1 and throws ArgumentOutOfRangeException.
        /// </summary>
        Bar Bars.LastBar => ((Bars)this)[Count - 1];

        Bar Bars.Last(int index) => ((Bars)this)[Count - 1 - index];

        event Action<BarsHistoryLoadedEventArgs> Bars.HistoryLoaded
        {
            add { BarsHistoryLoaded += value; }
            remove { BarsHistoryLoaded -= value; }
        }

        event Action<BarsHistoryLoadedEventArgs> Bars.Reloaded
        {
            add { BarsReloaded += value; }
            remove { BarsReloaded -= value; }
        }

        event Action<BarsTickEventArgs> Bars.Tick
        {
            // Both adding and removing a handler throw, so the event cannot be subscribed even
            // once.
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        event Action<BarOpenedEventArgs> Bars.BarOpened
        {
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        /// <summary>
        /// The generic list indexers forward to the explicit indexers, so every path uses the same
        /// bounds check.
        /// </summary>
        Bar IReadonlyList<Bar>.this[int index] => ((Bars)this)[index];
        IEnumerator<Bar> IEnumerable<Bar>.GetEnumerator() => new ReadonlyListEnumerator<Bar>(this);
        /// <summary>
        /// Non-generic enumeration yields Bars, not Ticks.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator() => ((IEnumerable<Bar>)this).GetEnumerator();

        void Ticks.LoadMoreHistoryAsync(Action<TicksHistoryLoadedEventArgs> callback)
        {
            LoadMoreHistoryAsync(count =>
            {
                if (callback == null)
                {
                    return;
                }
                _mainThreadDispatcher.BeginInvokeOnMainThread(() => callback.Invoke(new TicksHistoryLoadedEventArgs(this, count)));
            });
        }

        Tick Ticks.this[int index]
        {
            get
            {
                if (index < 0 || index >= OriginalCount)
                {
                    throw new ArgumentOutOfRangeException(nameof(index));
                }
                // A Tick carries both bid and ask, unlike a Bar, which uses only the bid.
                return new Tick(_smallAlgoTimeService.UtcToAlgoTime(Data.OpenTime[index].DateTime), Data.Bid[index], Data.Ask[index]);
            }
        }

        Tick Ticks.LastTick => ((Ticks)this)[Count - 1];

        Tick Ticks.Last(int index) => ((Ticks)this)[Count - 1 - index];

        event Action<TicksHistoryLoadedEventArgs> Ticks.HistoryLoaded
        {
            add { TickHistoryLoaded += value; }
            remove { TickHistoryLoaded -= value; }
        }

        event Action<TicksHistoryLoadedEventArgs> Ticks.Reloaded
        {
            add { TickReloaded += value; }
            remove { TickReloaded -= value; }
        }

        event Action<TicksTickEventArgs> Ticks.Tick
        {
            // As with the bar events, any subscription attempt throws NotSupportedException.
            add { throw new NotSupportedException(); }
            remove { throw new NotSupportedException(); }
        }

        Tick IReadonlyList<Tick>.this[int index] => ((Ticks)this)[index];
        IEnumerator<Tick> IEnumerable<Tick>.GetEnumerator() => new ReadonlyListEnumerator<Tick>(this);

        /// <summary>
        /// The obsolete MarketSeries members are aliases of the same series. Weighted maps to
        /// DeprecatedWeightedPrices, WeightedClose maps to WeightedPrices, and SymbolCode returns
        /// SymbolName.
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

        [Obsolete]
        DataSeries MarketSeries.Weighted => DeprecatedWeightedPrices;

        [Obsolete]
        DataSeries MarketSeries.WeightedClose => WeightedPrices;

        [Obsolete]
        TimeSeries MarketSeries.OpenTime => OpenTimes;

        [Obsolete]
        string MarketSeries.SymbolCode => SymbolName;
    }
}
