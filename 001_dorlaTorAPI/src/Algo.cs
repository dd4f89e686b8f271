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
    }
}
