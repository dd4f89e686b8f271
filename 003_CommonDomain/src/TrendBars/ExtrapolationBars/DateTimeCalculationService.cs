/*
 * Converts between bar indexes and open times for a series read through IOpenTimeAdapter. Indexes
 * inside the series map to stored times, and runs of equal open times are spread evenly toward the
 * next distinct time so each index gets its own moment. Indexes and times outside the series go to
 * IBarsExtrapolationService, anchored at the first or last record. Reverse lookups undo the same
 * spreading and then round left, right or to the closest index. An empty series yields
 * DateTime.MinValue for times and null for indexes.
 */
using System;

namespace Common.Domain.TrendBars.ExtrapolationBars
{
    public class DateTimeCalculationService : IDateTimeCalculationService
    {
        private readonly IBarsExtrapolationService _barsExtrapolationService;

        private readonly IOpenTimeAdapter _openTimeAdapter;

        public DateTimeCalculationService(IOpenTimeAdapter openTimeAdapter, IBarsExtrapolationService barsExtrapolationService)
        {
            _openTimeAdapter = openTimeAdapter;
            _barsExtrapolationService = barsExtrapolationService;
        }

        public int? GetIndexByInterpolatedOpenTime(DateTime dateTimeKey)
        {
            return GetIndexByInterpolatedOpenTime(dateTimeKey, RoundedTo.Left);
        }

        public int? GetIndexByInterpolatedOpenTime(DateTime dateTime, RoundedTo roundedTo)
        {
            return GetRoundedIndexByDateTime(dateTime, roundedTo);
        }

        public DateTime GetInterpolatedOpenTime(int index)
        {
            if (_openTimeAdapter.RecordCount == 0)
            {
                return DateTime.MinValue;
            }

            if (index == 0)
            {
                return _openTimeAdapter.GetDateTimeByIndex(0);
            }

            if (index >= 0 && index < _openTimeAdapter.RecordCount)
            {
                // Example: open times 10:00, 10:01, 10:01, 10:01, 10:04 and index 2 give left 1
                // and right 4, so the offset is 1 × 3 min / 3 = 1 min and the result is 10:02;
                // index 3 gives 10:03. Without duplicates, right is left + 1, the offset is 0 and
                // the stored time comes back.
                var leftIndex = FindLeftIndex(index);
                var rightIndex = FindRightIndex(index);
                var dateTimeInterval = rightIndex > leftIndex + 1
                    ? (index - leftIndex) * (_openTimeAdapter.GetDateTimeByIndex(rightIndex) - _openTimeAdapter.GetDateTimeByIndex(leftIndex)).TotalMilliseconds / (rightIndex - leftIndex)
                    : 0;

                return _openTimeAdapter.GetDateTimeByIndex(leftIndex).AddMilliseconds(dateTimeInterval);
            }

            // A negative index anchors on record 0 and an index past the end anchors on the last
            // record; the extrapolation service derives the time from that anchor.
            var lastOpenTimeIndex = Math.Min(_openTimeAdapter.RecordCount - 1, Math.Max(index, 0));

            return _barsExtrapolationService.GetBarOpenTime(index, lastOpenTimeIndex, _openTimeAdapter.GetDateTimeByIndex(lastOpenTimeIndex));
        }
        
        public DateTime GetOpenTime(int index)
        {
            if (_openTimeAdapter.RecordCount == 0)
            {
                return DateTime.MinValue;
            }            
            
            if (index == 0)
            {
                return _openTimeAdapter.GetDateTimeByIndex(0);
            }

            // Unlike GetInterpolatedOpenTime, this returns duplicates as stored, so every index in
            // a run of equal times yields the same time.
            if (index >= 0 && index < _openTimeAdapter.RecordCount)
            {
                return _openTimeAdapter.GetDateTimeByIndex(index);
            }

            var lastOpenTimeIndex = Math.Min(_openTimeAdapter.RecordCount - 1, Math.Max(index, 0));

            return _barsExtrapolationService.GetBarOpenTime(index, lastOpenTimeIndex, _openTimeAdapter.GetDateTimeByIndex(lastOpenTimeIndex));
        }

        private int? GetRoundedIndexByDateTime(DateTime dateTime, RoundedTo roundedTo)
        {
            var recordCount = _openTimeAdapter.RecordCount;

            // A time of DateTime.MinValue or MaxValue also yields null and is never extrapolated.
            if (recordCount == 0 || dateTime == DateTime.MinValue || dateTime == DateTime.MaxValue)
            {
                return null;
            }

            var lastOpenTimeIndex = recordCount - 1;

            var firstOpenTime = _openTimeAdapter.GetDateTimeByIndex(0);
            var lastOpenTime = _openTimeAdapter.GetDateTimeByIndex(lastOpenTimeIndex);

            if (firstOpenTime <= dateTime && dateTime <= lastOpenTime)
            {
                return GetExistingIndex(dateTime, roundedTo);
            }

            var index = dateTime > lastOpenTime ? lastOpenTimeIndex : 0;
            return _barsExtrapolationService.GetBarIndex(dateTime, index, _openTimeAdapter.GetDateTimeByIndex(index));
        }
        
        private int GetExistingIndex(DateTime dateTime, RoundedTo roundedTo)
        {
            if (_openTimeAdapter.RecordCount == 0)
            {
                return 0;
            }

            var i = _openTimeAdapter.GetIndexByOpenTime(dateTime);

            // The adapter's index moves back to the start of its run of equal times, and right
            // becomes the next distinct time, or the last record.
            var leftIndex = FindLeftIndex(i);
            var rightIndex = FindRightIndex(leftIndex);

            var leftDateTime = _openTimeAdapter.GetDateTimeByIndex(leftIndex);
            var rightDateTime = _openTimeAdapter.GetDateTimeByIndex(rightIndex);
            if (rightIndex > leftIndex && rightDateTime > leftDateTime)
            {
                // This undoes the spreading in GetInterpolatedOpenTime. With the times 10:01 at
                // indexes 1 to 3 and 10:04 at index 4, a dateTime of 10:02:30 gives 1 + (int)(1.5
                // min × 3 / 3 min) = 2, with the cast truncating.
                leftIndex += (int)((dateTime - leftDateTime).Ticks * (rightIndex - leftIndex) / (rightDateTime - leftDateTime).Ticks);
            }

            // Right is re-derived as the neighbour of the adjusted left, capped at the last
            // record, so on the last bar it equals left.
            rightIndex = Math.Min(leftIndex + 1, _openTimeAdapter.RecordCount - 1);
            switch (roundedTo)
            {
                case RoundedTo.Closest:
                    // Compares the distances to the spread times, and a tie goes left. For
                    // example, 10:02:30 lies 30 s from both 10:02 and 10:03, so index 2 is
                    // returned.
                    return dateTime - GetInterpolatedOpenTime(leftIndex) <= GetInterpolatedOpenTime(rightIndex) - dateTime ? leftIndex : rightIndex;
                case RoundedTo.Left:
                    return leftIndex;
                case RoundedTo.Right:
                    return rightIndex;
                default:
                    throw new ArgumentOutOfRangeException("roundedTo");
            }
        }

        private int FindRightIndex(int leftIndex)
        {
            var rightIndex = leftIndex + 1;
            // Skips entries equal to their predecessor but stops at the last record. The cap below
            // handles a start past the end, so passing the last index returns that same index.
            while (rightIndex < _openTimeAdapter.RecordCount - 1
                && _openTimeAdapter.GetDateTimeByIndex(rightIndex) == _openTimeAdapter.GetDateTimeByIndex(rightIndex - 1))
            {
                rightIndex++;
            }

            rightIndex = Math.Min(rightIndex, _openTimeAdapter.RecordCount - 1);
            return rightIndex;
        }

        private int FindLeftIndex(int leftIndex)
        {
            // A negative index is clamped to 0 rather than walked.
            if (leftIndex < 0)
            {
                return 0;
            }
            
            while (leftIndex > 0
                && _openTimeAdapter.GetDateTimeByIndex(leftIndex) == _openTimeAdapter.GetDateTimeByIndex(leftIndex - 1))
            {
                leftIndex--;
            }

            return leftIndex;
        }
    }
}
