/*
 * Writable series of double values that passes double.NaN to the base series where the bool series
 * passes false.
 */
using Core.Framework.Extension.Threading;

namespace Common.Domain.DataSeries {
    public class NumericDataSeries : WritableDataSeries<double>, IReadOnlyDataSeries<double> {
        public NumericDataSeries(string identity, ThreadKind threadKind = ThreadKind.NotImportant) :
            base(identity, double.NaN, threadKind) { }
    }
}
