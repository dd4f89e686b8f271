/*
 * Builds and owns the market data machinery for an algorithm around one base symbol and timeframe.
 * The constructor creates the chart source, indicator series and market depth controllers through
 * the factory and wires the chart source storage to them. It then loads the base history and
 * requires the storage to hold the base chart source afterwards. Market data objects are cached
 * per symbol, ignoring case, and share the same storages and controllers. Indicator series are
 * attached to chart sources found in the storage. Dispose releases the controllers.
 */
namespace Mobile.CrossDomain.MarketApi
{
    using System;
    using System.Collections.Generic;
    using Common.Domain.TestInstrumentation;
    using dorlaTor.API;
    using dorlaTor.API.Internals;
    using global::Mobile.CrossDomain.MarketApi.IndicatorSeries;
    using global::Mobile.CrossDomain.MarketApi.MarketDepth;
    using Mobile.CrossDomain.Indicator;
    using Mobile.CrossDomain.SymbolsApi;

    public class SmallMarketDataProvider : MemoryTrackingObject, ISmallMarketDataProvider
    {
        /// <summary>
        /// Cache of market data per symbol; keys ignore case.
        /// </summary>
        private readonly Dictionary<string, ISmallMarketData> _internalList;
        private readonly IAlgoMainThreadDispatcher _mainThreadDispatcher;
        private readonly ISmallSymbolsProvider _smallSymbolsProvider;
        private readonly ISmallChartSourceController _smallChartSourceController;
        private readonly ISmallChartSourceStorage _smallChartSourceStorage;
        private readonly ISmallIncomingIndicatorSeriesController _smallIncomingIndicatorSeriesController;
        private readonly ISmallOutgoingIndicatorSeriesController _smallOutgoingIndicatorSeriesController;
        private readonly ISmallMarketDepthStorage _smallMarketDepthStorage;
        private readonly ISmallMarketDepthController _smallMarketDepthController;

        public SmallMarketDataProvider(string baseSymbolName, TimeFrame baseTimeFrame, IAlgoMainThreadDispatcher mainThreadDispatcher, ISmallAlgoTimeService smallAlgoTimeService, ISafeExecuteService safeExecuteService, ISmallChartSourceControllerFactory smallChartSourceControllerFactory,
            ISmallSymbolsProvider smallSymbolsProvider)
        {
            _mainThreadDispatcher = mainThreadDispatcher;
            _smallSymbolsProvider = smallSymbolsProvider;
            _internalList = new Dictionary<string, ISmallMarketData>(StringComparer.OrdinalIgnoreCase);

            _smallChartSourceController = smallChartSourceControllerFactory.CreateChartSourceController();
            _smallIncomingIndicatorSeriesController = smallChartSourceControllerFactory.CreateIncomingIndicatorSeriesController();
            _smallOutgoingIndicatorSeriesController = smallChartSourceControllerFactory.CreateOutgoingIndicatorSeriesController();

            // The storage receives the incoming series controller, the chart source controller,
            // the time service and the dispatcher. It must exist before Initialize because the
            // controller is handed this storage.
            _smallChartSourceStorage = new SmallChartSourceStorage(_smallIncomingIndicatorSeriesController, _smallChartSourceController, smallAlgoTimeService, _mainThreadDispatcher);
            _smallChartSourceController.Initialize(_smallChartSourceStorage);

            // If the storage holds no chart source for the base symbol and timeframe after
            // LoadHistory, construction fails with InvalidOperationException.
            _smallChartSourceController.LoadHistory(baseSymbolName, baseTimeFrame);
            BaseChartSource = _smallChartSourceStorage.Get(baseSymbolName, baseTimeFrame);
            if (BaseChartSource == null)
            {
                throw new InvalidOperationException();
            }
            // The incoming series controller is initialized only after the base chart source has
            // been found, since it receives that source.
            _smallIncomingIndicatorSeriesController.Initialize(BaseChartSource);

            _smallMarketDepthStorage = new SmallMarketDepthStorage(safeExecuteService);
            _smallMarketDepthController = smallChartSourceControllerFactory.CreateMarketDepthController(_smallMarketDepthStorage);
        }
        public ISmallChartSource BaseChartSource { get; }

        /// <summary>
        /// This provider offers no Bars of its own; the call always throws.
        /// </summary>
        public Bars GetBars() => throw new NotSupportedException();

        /// <summary>
        /// Creates the market data for a symbol on first request and returns the cached instance
        /// afterwards, also for a different casing of the name.
        /// </summary>
        public MarketData GetMarketData(string symbolName)
        {

            if (_internalList.TryGetValue(symbolName, out var marketData))
            {
                return marketData;
            }

            marketData = new SmallMarketData(symbolName, _smallChartSourceStorage, _smallChartSourceController, _smallMarketDepthStorage, _smallMarketDepthController, _mainThreadDispatcher, _smallSymbolsProvider);
            _internalList.Add(symbolName, marketData);
            return marketData;
        }

        /// <summary>
        /// Looks up an existing chart source and never loads one; an unknown symbol or timeframe
        /// throws. The series is registered only with that chart source, not with the outgoing
        /// series controller.
        /// </summary>
        public IndicatorDataSeries CreateIndicatorSeries(string symbolName, TimeFrame timeFrame)
        {
            var chartSource = _smallChartSourceStorage.Get(symbolName, timeFrame);
            if (chartSource == null)
            {
                throw new InvalidOperationException();
            }

            var outgoingIndicatorSeries = new SmallOutgoingIndicatorSeries();
            chartSource.RegisterOutgoingIndicatorSeries(outgoingIndicatorSeries);
            return outgoingIndicatorSeries;
        }

        /// <summary>
        /// A named series is attached to the base chart source and also registered with the
        /// outgoing series controller.
        /// </summary>
        public ISmallOutgoingIndicatorSeries CreateOutgoingIndicatorSeries(string name, ISmallIndicatorWrapper indicatorWrapper)
        {
            var outgoingIndicatorSeries = new SmallOutgoingIndicatorSeries(name, indicatorWrapper);
            BaseChartSource.RegisterOutgoingIndicatorSeries(outgoingIndicatorSeries);
            _smallOutgoingIndicatorSeriesController.RegisterOutgoingIndicatorSeries(outgoingIndicatorSeries);
            return outgoingIndicatorSeries;
        }

        /// <summary>
        /// Unlike the named variant, this series is attached to the wrapper's own chart source and
        /// is not registered with the outgoing series controller.
        /// </summary>
        public ISmallOutgoingIndicatorSeries CreateInternalOutgoingIndicatorSeries(ISmallIndicatorWrapper indicatorWrapper)
        {
            var outgoingIndicatorSeries = new SmallOutgoingIndicatorSeries(indicatorWrapper);
            indicatorWrapper.ChartSource.RegisterOutgoingIndicatorSeries(outgoingIndicatorSeries);
            return outgoingIndicatorSeries;
        }

        /// <summary>
        /// Linear scan that returns the first chart source in the storage that contains the series,
        /// or null if none does.
        /// </summary>
        public ISmallChartSource FindChartSourceBySeries(DataSeries dataSeries)
        {
            foreach (var chartSource in _smallChartSourceStorage.Enumerate())
            {
                if (chartSource.ContainsDataSeries(dataSeries))
                {
                    return chartSource;
                }
            }
            return null;

        }

        /// <summary>
        /// Disposes the four controllers, which are all created in the constructor; the storages
        /// and cached market data are not disposed here.
        /// </summary>
        public void Dispose()
        {
            _smallChartSourceController.Dispose();
            _smallIncomingIndicatorSeriesController.Dispose();
            _smallOutgoingIndicatorSeriesController.Dispose();
            _smallMarketDepthController.Dispose();
        }
    }
}
