/*
 * Disposable controller that takes outgoing indicator series to register.
 */
using System;

namespace Mobile.CrossDomain.MarketApi.IndicatorSeries
{
    public interface ISmallOutgoingIndicatorSeriesController:IDisposable
    {
        void RegisterOutgoingIndicatorSeries (ISmallOutgoingIndicatorSeries indicatorSeries);
    }
}
