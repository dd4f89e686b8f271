/*
 * Numeric series for one indicator line: each instance gets a fresh GUID string as its identity
 * and keeps the given line type unchanged.
 */
using System;
using Core.Framework.Extension.Threading;

namespace Common.Domain.DataSeries {
    public class IndicatorDataSeries : NumericDataSeries {
        public IndicatorDataSeries(string lineType, ThreadKind threadKind = ThreadKind.NotImportant) :
            base(Guid.NewGuid().ToString(), threadKind) {
            LineType = lineType;
        }

        public string LineType { get; }
    }
}
