/*
 * Holds nineteen services and settings for one algo, all captured by the constructor and exposed
 * through get-only properties, so the references cannot be swapped after creation. Nothing is
 * checked or derived: each argument is stored exactly as passed, so a null shows up only when a
 * consumer reads that property.
 */
using System;
using dorlaTor.API;
using dorlaTor.API.Internals;
using Mobile.CrossDomain.Application;
using Mobile.CrossDomain.Indicator;
using Mobile.CrossDomain.MarketApi;
using Mobile.CrossDomain.NewChartApi;
using Mobile.CrossDomain.SymbolsApi;
using Mobile.CrossDomain.Wrapper.Indicator;

namespace Mobile.CrossDomain.Wrapper
{
    /// <summary>
    /// The services of one running algo, handed to every indicator it creates, nested ones too.
    /// </summary>
    public class AlgoContext
    {
        /// <summary>
        /// Parameters, assignments and properties line up one to one. A new service needs all three
        /// extended together, plus every call site.
        /// </summary>
        public AlgoContext(
            ILog log,
            ISmallMarketDataProvider marketDataProvider,
            IServer server,
            TimeZoneInfo timeZone,
            bool isBacktesting,
            ISmallIndicatorWrapperProvider indicatorWrapperProvider,
            IAccountProvider accountProvider,
            ISymbolsObserver symbolsObserver,
            IPositionsProvider positionsProvider,
            IPendingOrdersProvider pendingOrdersProvider,
            IHistoryController historyController,
            ISmallScriptsController smallScriptsController,
            dorlaTor.API.Timer timer,
            ISmallChartProvider chartProvider,
            ISmallSymbolsProvider symbolsProvider,
            IWatchlistProvider watchlistProvider,
            ISmallApplicationController smallApplicationController,
            IAlgoMainThreadDispatcher mainThreadDispatcher,
            RunningMode runningMode)
        {
            Log = log;
            MarketDataProvider = marketDataProvider;
            Server = server;
            TimeZone = timeZone;
            // IsBacktesting and RunningMode arrive as separate arguments, and nothing here ties
            // one to the other, so the caller must keep them consistent.
            IsBacktesting = isBacktesting;
            IndicatorWrapperProvider = indicatorWrapperProvider;
            AccountProvider = accountProvider;
            SymbolsObserver = symbolsObserver;
            PositionsProvider = positionsProvider;
            PendingOrdersProvider = pendingOrdersProvider;
            HistoryController = historyController;
            SmallScriptsController = smallScriptsController;
            Timer = timer;
            ChartProvider = chartProvider;
            SymbolsProvider = symbolsProvider;
            WatchlistProvider = watchlistProvider;
            SmallApplicationController = smallApplicationController;
            MainThreadDispatcher = mainThreadDispatcher;
            RunningMode = runningMode;
        }

        public ILog Log { get; }
        public ISmallMarketDataProvider MarketDataProvider { get; }
        public IServer Server { get; }
        public TimeZoneInfo TimeZone { get; }
        public bool IsBacktesting { get; }
        public ISmallIndicatorWrapperProvider IndicatorWrapperProvider { get; }
        public IAccountProvider AccountProvider { get; }
        public ISymbolsObserver SymbolsObserver { get; }
        public IPositionsProvider PositionsProvider { get; }
        public IPendingOrdersProvider PendingOrdersProvider { get; }
        public IHistoryController HistoryController { get; }
        public ISmallScriptsController SmallScriptsController { get; }
        public dorlaTor.API.Timer Timer { get; }
        public ISmallChartProvider ChartProvider { get; }
        public ISmallSymbolsProvider SymbolsProvider { get; }
        /// <summary>
        /// Typed as the wider IWatchlistProvider, so it accepts providers that implement neither
        /// ISmallWatchlistProvider nor IDisposable; this class disposes nothing it holds.
        /// </summary>
        public IWatchlistProvider WatchlistProvider { get; }
        public ISmallApplicationController SmallApplicationController { get; }
        public IAlgoMainThreadDispatcher MainThreadDispatcher { get; }
        public RunningMode RunningMode { get; }
    }
}
