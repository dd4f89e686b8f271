/*
 * Splits a batch of open times into three parts measured against an existing series: times before
 * its first entry, times within its range, and times after its last entry. Both arrays are
 * expected in ascending order, because only the series' first and last entries are compared. Each
 * part is an ArraySegment over the caller's array, so nothing is copied. A part that receives no
 * times is left as default(ArraySegment).
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using System;
using Common.Domain.DataSeries;
using Common.Domain.TrendBars;
using JetBrains.Annotations;

namespace Common.Domain.AlgoModel.DataManager
{
    /// <summary>
    /// Result holder for SplitToSegments; each segment views the same source array.
    /// </summary>
    public class OpenTimeArraySegments
    {
        public OpenTimeArraySegments(ArraySegment<DateTimeKey> insertBefore,
            ArraySegment<DateTimeKey> update,
            ArraySegment<DateTimeKey> addAfter)
        {
            InsertBefore = insertBefore;
            AddAfter = addAfter;
            Update = update;
        }
        
        public ArraySegment<DateTimeKey> InsertBefore { get; private set; }
        public ArraySegment<DateTimeKey> AddAfter { get; private set; }
        public ArraySegment<DateTimeKey> Update { get; private set; }
    }

    public class TimesSplitService
    {
        /// <summary>
        /// Three shortcuts skip the scan: an empty input gives three default segments, an input
        /// wholly after the series goes entirely to AddAfter, and an input wholly before it goes
        /// entirely to InsertBefore.
        /// </summary>
        public OpenTimeArraySegments SplitToSegments(DateTimeKey[] timesToSplit, TimeSeries existingTimes)
        {
            if (timesToSplit.Length == 0)
            {
                return CreateResult();
            }
            // An empty series has no bounds to compare against, so everything counts as appended.
            // The comparison is strict, so an input that starts exactly at the last existing time
            // still goes through the full scan.
            if (existingTimes.Count == 0 || timesToSplit[0] > existingTimes[existingTimes.Count - 1])
            {
                return CreateResult(addAfter: new ArraySegment<DateTimeKey>(timesToSplit));
            }
            if (timesToSplit[timesToSplit.Length - 1] < existingTimes[0])
            {
                return CreateResult(new ArraySegment<DateTimeKey>(timesToSplit));
            }

            var firstExisting = existingTimes[0];
            var lastExisting = existingTimes[existingTimes.Count - 1];

            int? insertBeforeEndIndex = null;
            int? addAfterStartIndex = null;
            int? updateStartIndex = null;
            int? updateEndIndex = null;
            // Example with a series from 10 to 20 and input [5, 8, 12, 25, 30]:
            // insertBeforeEndIndex ends at 1, the update range is 2..2, and addAfterStartIndex is
            // 3. The segments are therefore (0,2), (2,1) and (3,2).
            for (int i = 0; i < timesToSplit.Length; i++)
            {
                if (timesToSplit[i] < firstExisting)
                {
                    insertBeforeEndIndex = i;
                }
                else if (timesToSplit[i] <= lastExisting)
                {
                    if (updateStartIndex == null)
                    {
                        updateStartIndex = i;
                    }
                    updateEndIndex = i;
                }
                else  if (addAfterStartIndex == null)
                {
                    addAfterStartIndex = i;
                }
            }

            ArraySegment<DateTimeKey> insertBefore = default;
            if (insertBeforeEndIndex.HasValue)
            {
                // The segment length is the end index plus one, because insertBeforeEndIndex holds
                // the last index, not a count.
                insertBefore = new ArraySegment<DateTimeKey>(timesToSplit, 0, insertBeforeEndIndex.Value + 1);
            }
            ArraySegment<DateTimeKey> update = default;
            if (updateStartIndex.HasValue)
            {
                update = new ArraySegment<DateTimeKey>(timesToSplit, updateStartIndex.Value, updateEndIndex.Value - updateStartIndex.Value + 1);
            }
            ArraySegment<DateTimeKey> addAfter = default;
            if (addAfterStartIndex.HasValue)
            {
                addAfter = new ArraySegment<DateTimeKey>(timesToSplit, addAfterStartIndex.Value, timesToSplit.Length - addAfterStartIndex.Value);
            }
            return CreateResult(insertBefore, update, addAfter);
        }

        private static OpenTimeArraySegments CreateResult(ArraySegment<DateTimeKey> insertBefore = default,
            ArraySegment<DateTimeKey> update = default,
            ArraySegment<DateTimeKey> addAfter = default)
        {
            return new OpenTimeArraySegments(insertBefore, update, addAfter);
        }
    }
}
