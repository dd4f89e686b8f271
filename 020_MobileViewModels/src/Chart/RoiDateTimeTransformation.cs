/*
 * Maps linearly between pixels across a fixed width and times between a start date and an end
 * date.
 */
using System;
using Common.Domain.TrendBars;
using Common.Domain.TrendBars.ExtrapolationBars;
using Common.Domain.User;

namespace Mobile.ViewModels.Chart
{
    public class RoiDateTimeTransformation : IRoiDateTimeTransformation
    {
        private readonly DateTime _startDate;
        private readonly DateTime _endDate;
        private readonly int _width;
        private readonly TimeSpan _deltaTimeSpan;

        public RoiDateTimeTransformation(DateTime startDate, DateTime endDate, int width)
        {
            _startDate = startDate;
            _endDate = endDate;
            _deltaTimeSpan = endDate - _startDate;
            _width = width;
        }
        /// <summary>
        /// Example: start 10:00, end 11:00, width 600. Pixel 300 gives ratio 0.5 and 10:30. The
        /// checked cast throws when the tick count exceeds the long range.
        /// </summary>
        public DateTime GetUserDateTimeByPixel(double pixel)
        {
            var ratio = pixel / _width;
            var ticks = checked((long)(_deltaTimeSpan.Ticks * ratio));
            return _startDate.AddTicks(ticks);
        }

        /// <summary>
        /// Measures back from the end date. 10:30 is 30 of 60 minutes before 11:00, so the result
        /// is (1 - 0.5) * 600 = 300.
        /// </summary>
        public double GetPixelByDateTime(DateTime dateTime)
        {
            var timeSpan = _endDate - dateTime;
            return (1 - (((double)timeSpan.Ticks)/_deltaTimeSpan.Ticks))*_width;
        }
    }
}
