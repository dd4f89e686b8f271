/*
 * A DataSeries whose Changed event passes the series and an int.
 */
using System;
using dorlaTor.API;

namespace Mobile.CrossDomain.MarketApi.IndicatorSeries
{
    public interface ISmallIndicatorSeriesBase:DataSeries
    {
        event Action<ISmallIndicatorSeriesBase,int> Changed;
    }
}
