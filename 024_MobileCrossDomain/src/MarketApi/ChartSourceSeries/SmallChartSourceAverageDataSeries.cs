/*
 * Presents, at each index, the mean of several source series at that same index, with NaN returned
 * outside the chart source's original range.
 */
using System.Linq;
using dorlaTor.API;
using dorlaTor.API.Collections;

namespace Mobile.CrossDomain.MarketApi.ChartSourceSeries
{
    public class SmallChartSourceAverageDataSeries : SmallChartSourceSeriesBase<double>, DataSeries
    {
        private readonly DataSeries[] _sourceDataSeries;

        public SmallChartSourceAverageDataSeries(ISmallChartSource chartSource, params DataSeries[] sourceDataSeries)
            : base(chartSource, double.NaN)
        {
            _sourceDataSeries = sourceDataSeries;
        }

        protected override double GetValue(int index)
        {
            // A NaN from any one source makes the mean NaN too.
            return _sourceDataSeries.Average(series => series[index]);
        }
    }
}
