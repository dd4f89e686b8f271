using System;
using dorlaTor.API.Internals;

namespace dorlaTor.API
{
    /// <summary>
    /// Common base of robots and indicators. The platform assigns the services after construction,
    /// so they are null while a derived constructor runs.
    /// </summary>
    public abstract class Algo
    {
        /// <summary>
        /// The symbol of the chart the algorithm runs on.
        /// </summary>
        public string SymbolName { get; internal set; }

        /// <summary>
        /// The time frame of the chart the algorithm runs on.
        /// </summary>
        public TimeFrame TimeFrame { get; internal set; }

        public bool IsBacktesting { get; internal set; }

        internal IChartProvider ChartProvider { get; set; }

        internal ILog LogService { get; set; }

        internal IWatchlistProvider WatchlistProvider { get; set; }

        /// <summary>
        /// The trade server: its current time.
        /// </summary>
        public IServer Server { get; internal set; }

        public RunningMode RunningMode { get; internal set; }

        /// <summary>
        /// The time zone the algorithm's times are expressed in.
        /// </summary>
        public TimeZoneInfo TimeZone { get; internal set; }

        /// <summary>
        /// Creates the built-in indicators.
        /// </summary>
        public IIndicatorsAccessor Indicators { get; internal set; }

        /// <summary>
        /// Null until the platform assigns one with SetTimer.
        /// </summary>
        public Timer Timer { get; private set; }

        internal IPositionsProvider PositionsProvider { get; set; }

        internal IPendingOrdersProvider PendingOrdersProvider { get; set; }

        internal IHistoryController HistoryController { get; set; }

        internal ISmallScriptsController SmallScriptsController { get; set; }

        internal ISymbolsProvider SymbolsProvider { get; set; }

        internal IMarketDataProvider MarketDataProvider { get; set; }

        internal IApplicationController ApplicationController { get; set; }

        internal IAlgoMainThreadDispatcher MainThreadDispatcher { get; set; }

        private Bars _bars;

        /// <summary>
        /// The bars of the chart the algorithm runs on, taken once from the market data.
        /// </summary>
        public Bars Bars => _bars ?? (_bars = MarketDataProvider.GetMarketData(SymbolName).GetBars(TimeFrame));

        internal void SetTimer(Timer timer)
        {
            Timer = timer;
        }
    }
}
