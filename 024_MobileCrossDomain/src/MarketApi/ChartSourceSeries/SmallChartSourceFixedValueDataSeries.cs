/*
 * Presents a constant as a chart-source series: every index inside the source's original range
 * yields the fixed value, and any index outside it yields NaN.
 */
using dorlaTor.API;

namespace Mobile.CrossDomain.MarketApi.ChartSourceSeries
{
    public class SmallChartSourceFixedValueDataSeries : SmallChartSourceSeriesBase<double>, DataSeries
    {
        private readonly double _fixedValue;

        public SmallChartSourceFixedValueDataSeries(ISmallChartSource chartSource, double fixedValue)
            : base(chartSource, double.NaN)
        {
            _fixedValue = fixedValue;
        }

        protected override double GetValue(int index)
        {
            return _fixedValue;
        }
    }
}
