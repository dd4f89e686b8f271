/*
 * Series of DateTimeKey values with the fixed identity "TimeSeries", passing DateTimeKey.MinValue
 * to the base, that adds key lookup and enumeration over its Data store.
 */
using System.Collections;
using System.Collections.Generic;
using Common.Domain.TrendBars;
using Core.Framework.Extension.Threading;

namespace Common.Domain.DataSeries {
    public class TimeSeries : WritableDataSeries<DateTimeKey>, IEnumerable<DateTimeKey> {
        public TimeSeries(ThreadKind threadKind = ThreadKind.NotImportant) : base("TimeSeries", DateTimeKey.MinValue, threadKind) { }

        public int IndexOf(DateTimeKey dateTimeKey) {
            return Data.IndexOf(dateTimeKey);
        }

        public new IEnumerator<DateTimeKey> GetEnumerator() => Data.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();

        /// <summary>
        /// The result is meaningful only while keys are held in ascending order; IndexOf above
        /// searches without that requirement.
        /// </summary>
        public int BinarySearch(DateTimeKey dateTimeKey) {
            return Data.BinarySearch(dateTimeKey);
        }
    }
}
