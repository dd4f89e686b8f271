/*
 * Writable series of bool values that passes false to the base series along with its identity and
 * thread kind.
 */
using Core.Framework.Extension.Threading;

namespace Common.Domain.DataSeries {
    public class BooleanDataSeries : WritableDataSeries<bool>, IReadOnlyDataSeries<bool> {
        public BooleanDataSeries(string identity, ThreadKind threadKind = ThreadKind.NotImportant) :
            base(identity, false, threadKind) { }
    }
}
