/*
 * Folds source bars into bars of a longer time frame. Apply takes source bars in time order. The
 * first must open exactly at the start of a target period. A bar opening at or after the live
 * bar's close time moves the live bar into _collectedData and starts a new one. Any other bar
 * widens the live high and low, moves the close and adds volume. Flush returns the finished bars
 * plus the current live bar, then clears the finished list but keeps the live bar, so later Apply
 * calls go on extending it.
 */
using System;
using Common.Domain.ChartFrames;
using Common.Domain.ChartSource;
using Common.Domain.Extensions;
using Common.Domain.TrendBars;

namespace Common.Infrastructure.Server.ChartSource.CustomTimeBars
{
    public class CustomTimeBarAggregator : ICustomTimeBarAggregator
    {
        private readonly TrendBarsSourceData _collectedData;
        private readonly TimeFramePeriod _timeFramePeriod;
        private DateTime _lastAppliedOpenTime;
        /// <summary>
        /// Volume of the last applied source bar, so a repeated source bar adds only its increase
        /// in volume.
        /// </summary>
        private double _lastAppliedVolume;
        private double _liveClose;
        private DateTime _liveCloseTime;
        private double _liveHigh;
        private double _liveLow;
        private double _liveOpen;
        private DateTime _liveOpenTime;
        private double _liveVolume;
        /// <summary>
        /// Reported by Flush; true only when the live bar was started by a later source bar marked
        /// as new.
        /// </summary>
        private bool _liveIsNewBar;

        public CustomTimeBarAggregator(TimeFramePeriod timeFramePeriod)
        {
            _timeFramePeriod = timeFramePeriod;
            _collectedData = new TrendBarsSourceData(100);

            _lastAppliedOpenTime = DateTime.MinValue;
            _lastAppliedVolume = 0;
            _liveOpenTime = DateTime.MinValue;
            _liveCloseTime = DateTime.MinValue;
            _liveOpen = double.NaN;
            _liveHigh = double.NaN;
            _liveLow = double.NaN;
            _liveClose = double.NaN;
            _liveVolume = 0;
            _liveIsNewBar = false;
        }

        public bool Apply(DateTimeKey openTime, double open, double high, double low, double close, double volume,
            bool isNewBar)
        {
            // A close time of MinValue means nothing has been applied yet.
            var isFirstApplied = _liveCloseTime == DateTime.MinValue;
            // A first source bar that opens mid-period is refused with false, so the first target
            // bar is never a partial one.
            if (isFirstApplied && openTime.DateTime.GetStartOfPeriodInUtc((ChartFramePeriod)_timeFramePeriod) != openTime.DateTime)
            {
                return false;
            }

            // An open time at or after the close time means the source bar belongs to a later
            // target period.
            if (isFirstApplied || openTime.DateTime >= _liveCloseTime)
            {
                if (!isFirstApplied)
                {
                    _collectedData.Add(_liveOpenTime.ToDateTimeWithZeroOffset(), _liveOpen, _liveHigh, _liveLow,
                        _liveClose, _liveVolume);
                }

                _liveOpenTime = openTime.DateTime.GetStartOfPeriodInUtc((ChartFramePeriod)_timeFramePeriod);
                _liveCloseTime = openTime.DateTime.GetEndOfPeriodInUtc((ChartFramePeriod)_timeFramePeriod);
                _liveOpen = open;
                _liveHigh = high;
                _liveLow = low;
                _liveClose = close;
                _liveVolume = volume;
                // Uses the non-short-circuit & operator; the result is always false on the first
                // applied bar.
                _liveIsNewBar = !isFirstApplied & isNewBar;
            }
            else
            {
                if (high > _liveHigh)
                {
                    _liveHigh = high;
                }

                if (low < _liveLow)
                {
                    _liveLow = low;
                }

                // A later open time means a new source bar, whose whole volume counts. The same
                // open time means an update of the same bar, which adds only the difference.
                // Example: a bar applied with volume 5 and then 8 adds 5 then 3, for 8 in total; a
                // next bar with volume 4 makes the total 12.
                if (openTime.DateTime > _lastAppliedOpenTime)
                {
                    _lastAppliedVolume = 0;
                }

                _liveClose = close;
                _liveVolume += volume - _lastAppliedVolume;
                // Updating the current live bar never counts as a new bar.
                _liveIsNewBar = false;
            }

            // Recorded in both branches so the next Apply can tell a repeat from a new source bar.
            _lastAppliedVolume = volume;
            _lastAppliedOpenTime = openTime.DateTime;
            return true;
        }

        public IAggregateResult Flush()
        {
            // The extra slot is for the live bar.
            var result = new TrendBarsSourceData(_collectedData.Count + 1);
            result.AddRange(_collectedData);
            // The live bar is included only once something has been applied.
            if (_liveOpenTime > DateTime.MinValue)
            {
                result.Add(_liveOpenTime.ToDateTimeWithZeroOffset(), _liveOpen, _liveHigh, _liveLow, _liveClose,
                    _liveVolume);
            }

            // Only finished bars are cleared, so each later Flush returns newer finished bars plus
            // the live bar again.
            _collectedData.Clear();

            result.Freeze();
            return new AggregateResult(result, _liveIsNewBar);
        }
    }
}
