/*
 * Exposes a list of doubles as a chart-source series: in-range indices read the list directly,
 * while Count and the NaN for out-of-range indices come from the base.
 */
using System.Collections.Generic;
using dorlaTor.API;

namespace Mobile.CrossDomain.MarketApi.ChartSourceSeries
{
    public class SmallChartSourceDataSeries : SmallChartSourceSeriesBase<double>, DataSeries
    {
        private readonly IList<double> _internalList;

        public SmallChartSourceDataSeries(ISmallChartSource chartSource, IList<double> internalList)
            : base(chartSource, double.NaN)
        {
            _internalList = internalList;
        }

        protected override double GetValue(int index)
        {
            return _internalList[index];
        }
    }
}
