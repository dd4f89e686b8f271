/*
 * Extends the API market data provider with a base chart source and the creation of outgoing
 * indicator series from an indicator wrapper, either named or internal, both marked NotNull.
 */
using System;
using Mobile.CrossDomain.Indicator;
using Mobile.CrossDomain.MarketApi.IndicatorSeries;
using JetBrains.Annotations;
using dorlaTor.API;
using dorlaTor.API.Internals;

namespace Mobile.CrossDomain.MarketApi
{
    public interface ISmallMarketDataProvider:IMarketDataProvider,IDisposable
    {
        ISmallChartSource BaseChartSource { get; }
        
        [NotNull]
        ISmallOutgoingIndicatorSeries CreateOutgoingIndicatorSeries (string name, ISmallIndicatorWrapper indicatorWrapper);
        
        [NotNull]
        ISmallOutgoingIndicatorSeries CreateInternalOutgoingIndicatorSeries(ISmallIndicatorWrapper indicatorWrapper);
        
        /// <summary>
        /// Marked CanBeNull, so callers must handle a null result when no chart source matches the
        /// series.
        /// </summary>
        [CanBeNull]
        ISmallChartSource FindChartSourceBySeries (DataSeries dataSeries);
    }
}
