/*
 * Writes a block of computed values into an indicator data series starting at a given index. A
 * single value goes through the indexer; a longer array resizes the underlying list so that the
 * values land exactly at that index, then reports a bulk change.
 */
using System.Linq;
using Common.Domain.DataSeries;

namespace Mobile.AlgoModel.Extensions {
    public static class IndicatorDataSeriesExtensions {
        public static void UpdateValues(this IndicatorDataSeries indicatorDataSeries, int index, double[] values) {
            // The single-value path only uses the indexer and does not call RaiseAllValuesChanged.
            if (values.Length == 1) {
                indicatorDataSeries[index] = values[0];
                return;
            }
            if (index == 0) {
                indicatorDataSeries.Data.Clear();
            }
            else if (indicatorDataSeries.Count < index) {
                indicatorDataSeries.Data.AddRange(Enumerable.Repeat(double.NaN, index - indicatorDataSeries.Count));
            }
            else if (indicatorDataSeries.Count > index) {
                indicatorDataSeries.Data.RemoveRange(index, indicatorDataSeries.Count - index);
            }

            indicatorDataSeries.Data.AddRange(values);
            indicatorDataSeries.RaiseAllValuesChanged();
        }
    }
}
