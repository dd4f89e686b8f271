/*
 * Disposable controller initialized with a chart source and asked to load incoming indicator
 * series by identity.
 */
using System;

namespace Mobile.CrossDomain.MarketApi.IndicatorSeries
{
    public interface ISmallIncomingIndicatorSeriesController:IDisposable
    {
        void Initialize(ISmallChartSource smallChartSource);
        void Load(string indicatorSeriesIdentity);
    }
}
