/*
 * Holds one chart source per symbol and time frame in a two-level dictionary, with symbol names
 * compared ordinally and ignoring case. GetOrCreate is the only path that adds entries. It creates
 * a ticks source for the Tick time frame and a bars source for any other, each wired to the same
 * shared controllers, time service and dispatcher. Get and Contains only look up and never create.
 */
using System;
using System.Collections.Generic;
using dorlaTor.API.Internals;
using Mobile.CrossDomain.Extensions;
using Mobile.CrossDomain.MarketApi.IndicatorSeries;
using dorlaTor.API;

namespace Mobile.CrossDomain.MarketApi
{
    
    public class SmallChartSourceStorage : ISmallChartSourceStorage
    {
        
        private readonly ISmallAlgoTimeService _smallAlgoTimeService;
        private readonly IAlgoMainThreadDispatcher _mainThreadDispatcher;
        private readonly ISmallChartSourceController _smallChartSourceController;
        /// <summary>
        /// Maps symbol name to its per-time-frame sources; the inner dictionaries compare time
        /// frames with TimeFrame's default equality.
        /// </summary>
        private readonly Dictionary<string, Dictionary<TimeFrame, ISmallChartSource>> _smallChartSources;
        private readonly ISmallIncomingIndicatorSeriesController _smallIncomingIndicatorSeriesController;

        public SmallChartSourceStorage(ISmallIncomingIndicatorSeriesController smallIncomingIndicatorSeriesController, ISmallChartSourceController smallChartSourceController, ISmallAlgoTimeService smallAlgoTimeService, IAlgoMainThreadDispatcher mainThreadDispatcher)
        {
            _smallIncomingIndicatorSeriesController = smallIncomingIndicatorSeriesController;
            _smallChartSourceController = smallChartSourceController;
            _smallAlgoTimeService = smallAlgoTimeService;
            _mainThreadDispatcher = mainThreadDispatcher;
            _smallChartSources = new Dictionary<string, Dictionary<TimeFrame, ISmallChartSource>>(StringComparer.OrdinalIgnoreCase);
        }

        public ISmallChartSource Get(string symbolName, TimeFrame timeFrame)
        {
            if (_smallChartSources.TryGetValue(symbolName, out var timeFrameSources) && timeFrameSources.TryGetValue(timeFrame, out var chartSource))
            {
                return chartSource;
            }
            // A missing symbol or time frame yields null rather than an exception.
            return null;
        }

        public ISmallChartSource GetOrCreate(string symbolName, TimeFrame timeFrame)
        {
            if (_smallChartSources.TryGetValue(symbolName, out var timeFrameSources) && timeFrameSources.TryGetValue(timeFrame, out var chartSource))
            {
                return chartSource;
            }
            // When the symbol lookup fails, the out variable is null and a new inner dictionary is
            // added. When only the time frame is missing, the existing inner dictionary is reused.
            if (timeFrameSources == null)
            {
                timeFrameSources = new Dictionary<TimeFrame, ISmallChartSource>();
                _smallChartSources[symbolName] = timeFrameSources;
            }
            chartSource = CreateInternal(symbolName, timeFrame);
            timeFrameSources[timeFrame] = chartSource;
            return chartSource;
        }

        public bool Contains(string symbolName, TimeFrame timeFrame)
        {
            if (_smallChartSources.TryGetValue(symbolName, out var timeFrameSources))
            {
                return timeFrameSources.ContainsKey(timeFrame);
            }
            return false;
        }

        /// <summary>
        /// Iterates lazily over the live dictionaries, so creating a source through GetOrCreate
        /// while a caller is still enumerating can make the next step throw
        /// InvalidOperationException.
        /// </summary>
        public IEnumerable<ISmallChartSource> Enumerate()
        {
            foreach (Dictionary<TimeFrame, ISmallChartSource> timeFrameSources in _smallChartSources.Values)
            {
                foreach (ISmallChartSource chartSource in timeFrameSources.Values)
                {
                    yield return chartSource;
                }
            }
        }

        private ISmallChartSource CreateInternal(string symbolName, TimeFrame timeFrame)
        {
            if (timeFrame == TimeFrame.Tick)
            {
                return new SmallTicksChartSource(symbolName, timeFrame, _smallIncomingIndicatorSeriesController, _smallChartSourceController, _smallAlgoTimeService, _mainThreadDispatcher);
            }
            return new SmallBarsChartSource(symbolName, timeFrame, _smallIncomingIndicatorSeriesController, _smallChartSourceController, _smallAlgoTimeService, _mainThreadDispatcher);
        }
    }
}
