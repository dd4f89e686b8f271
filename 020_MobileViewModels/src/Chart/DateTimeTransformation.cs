/*
 * Converts between bar indices, chart pixels and bar open times on the horizontal axis.
 * DateTimeTransformation is an immutable snapshot of the view: the left-edge bar with its pixel
 * offset, the last index and the zoom sizes. DateTimeTransformationCalculator takes such a
 * snapshot on each call. It combines the snapshot's linear index-to-pixel formula with
 * IDateTimeCalculationService, which maps whole indices to interpolated open times and back.
 * Fractional indices let positions fall between two bar open times.
 */
using System;
using Common.Domain.Time;
using Common.Domain.TrendBars;
using Common.Domain.TrendBars.ExtrapolationBars;
using Common.Domain.User;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Threading.Asserts;

namespace Mobile.ViewModels.Chart
{
    /// <summary>
    /// Left edge of the view. Index is the first bar, and OffsetPixels moves that bar left, because
    /// GetOffsetOfFirstBar subtracts it.
    /// </summary>
    public readonly struct ChartXCoordinate
    {
        public int Index { get; }
        public double OffsetPixels { get; }

        public ChartXCoordinate(int index, double offsetPixels)
        {
            Index = index;
            OffsetPixels = offsetPixels;
        }

        /// <summary>
        /// double.Equals treats two NaN offsets as equal, unlike ==, which keeps Equals consistent
        /// with GetHashCode.
        /// </summary>
        public bool Equals(ChartXCoordinate other)
        {
            return Index == other.Index
                   && OffsetPixels.Equals(other.OffsetPixels);
        }

        public override bool Equals(object obj)
        {
            return obj is ChartXCoordinate other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(Index, OffsetPixels);
        }
    }

    public sealed class DateTimeTransformation : IDateTimeTransformation
    {
        public DateTimeTransformation(
            ChartXCoordinate xCoordinate,
            int endIndex,
            IZoomParameters zoomParameters)
        {
            // Snapshots are created only on the UI thread.
            ThreadAssert.IsUI();

            XCoordinate = xCoordinate;
            EndIndex = endIndex;
            ZoomParameters = zoomParameters;
        }

        public int EndIndex { get; }

        public ChartXCoordinate XCoordinate { get; }

        public IZoomParameters ZoomParameters { get; }

        /// <summary>
        /// ZoomParameters is compared through its own value-based Equals, not by reference.
        /// </summary>
        private bool Equals(DateTimeTransformation other)
        {
            return EndIndex == other.EndIndex
                   && XCoordinate.Equals(other.XCoordinate)
                   && ZoomParameters.Equals(other.ZoomParameters);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is DateTimeTransformation other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(EndIndex, XCoordinate, ZoomParameters);
        }
    }

    public sealed class DateTimeTransformationCalculator : IDateTimeTransformationCalculator
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DateTimeTransformationCalculator));

        private readonly IDateTimeCalculationService _dateTimeCalculationService;
        private readonly IObsoleteUserTimeService _timeService;

        public DateTimeTransformationCalculator(
            IDateTimeCalculationService dateTimeCalculationService,
            IObsoleteUserTimeService timeService)
        {
            _dateTimeCalculationService = dateTimeCalculationService;
            _timeService = timeService;
        }

        /// <summary>
        /// Uses the left-edge bar's index and ignores OffsetPixels, so a partly scrolled-out bar
        /// still sets the start date.
        /// </summary>
        public DateTime StartDate(IDateTimeTransformation dateTimeTransformation)
        {
            return _dateTimeCalculationService.GetInterpolatedOpenTime(dateTimeTransformation.XCoordinate.Index);
        }

        public DateTime EndDate(IDateTimeTransformation dateTimeTransformation)
        {
            return _dateTimeCalculationService.GetInterpolatedOpenTime(dateTimeTransformation.EndIndex);
        }

        public TimeSpan UserTimeOffset()
        {
            return _timeService.UserTimeOffset;
        }

        /// <summary>
        /// Example: gap 2 and bar width 8 make a step of 10, OffsetPixels 3 and XCoordinate.Index
        /// 100. Index 103 then gives (2 - 3) + 3 * 10 = 29.
        /// </summary>
        public double GetPixelByIndex(IDateTimeTransformation dateTimeTransformation, double index)
        {
            return GetOffsetOfFirstBar(dateTimeTransformation)
                   + (index - dateTimeTransformation.XCoordinate.Index) * dateTimeTransformation.ZoomParameters.TotalBarWidthPixels;
        }

        public double GetPixelByDateTime(IDateTimeTransformation dateTimeTransformation, DateTime dateTime)
        {
            return GetPixelByDateTime(dateTimeTransformation, dateTime, RoundedTo.Left);
        }

        /// <summary>
        /// When the service finds no index, the result is 0, the left edge of the area, and no
        /// error is raised.
        /// </summary>
        public double GetPixelByDateTime(IDateTimeTransformation dateTimeTransformation, DateTime dateTime, RoundedTo roundedTo)
        {
            var indexOrNull = _dateTimeCalculationService.GetIndexByInterpolatedOpenTime(dateTime, roundedTo);

            if (!indexOrNull.HasValue)
            {
                return 0;
            }

            return GetPixelByIndex(dateTimeTransformation, indexOrNull.Value);
        }

        /// <summary>
        /// Inverse of GetPixelByIndex. With the numbers above, pixel 29 gives (29 + 1) / 10 + 100 =
        /// 103.
        /// </summary>
        public double GetIndexByPixel(IDateTimeTransformation dateTimeTransformation, double pixel)
        {
            return (pixel - GetOffsetOfFirstBar(dateTimeTransformation)) / dateTimeTransformation.ZoomParameters.TotalBarWidthPixels
                   + dateTimeTransformation.XCoordinate.Index;
        }

        public DateTime GetDateTimeByPixel(IDateTimeTransformation dateTimeTransformation, double pixel)
        {
            try
            {
                // Rounds to the nearest whole bar. The checked cast throws OverflowException for
                // results outside the int range instead of wrapping.
                var index = checked((int)Math.Round(GetIndexByPixel(dateTimeTransformation, pixel)));
                return GetDateTimeByIndex(index);
            }
            catch (OverflowException)
            {
                _logger.Error($"Overflow when calculating index: pixel = {pixel}, "
                              + $"TotalBarWidthPixels = {dateTimeTransformation.ZoomParameters.TotalBarWidthPixels}, "
                              + $"xCoordinate = {dateTimeTransformation.XCoordinate.Index}");
                // Logs the inputs that produced the overflow, then rethrows so callers still see
                // the exception.
                throw;
            }
        }

        public double GetPixelDistanceFromIndexDistance(IDateTimeTransformation dateTimeTransformation, double indexDistance)
        {
            return indexDistance * dateTimeTransformation.ZoomParameters.TotalBarWidthPixels;
        }

        public DateTime GetUserDateTimeByIndex(int index)
        {
            var dateTime = GetDateTimeByIndex(index);

            return _timeService.UtcToUserTime(dateTime);
        }

        public DateTime GetDateTimeByIndex(int index)
        {
            return _dateTimeCalculationService.GetInterpolatedOpenTime(index);
        }

        /// <summary>
        /// Null in gives null out. Otherwise the lookup rounds to the left, like the default
        /// overload of GetPixelByDateTime.
        /// </summary>
        public int? GetIndexOrNullByDateTime(DateTime? dateTime)
        {
            if (!dateTime.HasValue)
            {
                return null;
            }

            return _dateTimeCalculationService.GetIndexByInterpolatedOpenTime(dateTime.Value, RoundedTo.Left);
        }

        /// <summary>
        /// Example: index 4 opens at 10:00 and index 5 at 10:05. For 10:02 the right-rounded lookup
        /// gives 5, the index below is 4, barPart is 2/5, and the result is the pixel of index 4.4.
        /// </summary>
        public double? GetAbsolutePixelByDateTime(IDateTimeTransformation dateTimeTransformation, DateTime dateTime)
        {
            var index = _dateTimeCalculationService.GetIndexByInterpolatedOpenTime(dateTime, RoundedTo.Right);

            // Lifted nullable arithmetic: a null index gives null here, and this is the only path
            // that returns null.
            var indexBelow = checked(index - 1);

            if (indexBelow == null)
            {
                return null;
            }

            var openTimeForIndexBelow = GetDateTimeByIndex(indexBelow.Value);
            var openTimeForIndex = GetDateTimeByIndex(index.Value);

            var barPart = (dateTime - openTimeForIndexBelow).TotalMilliseconds / (openTimeForIndex - openTimeForIndexBelow).TotalMilliseconds;

            var absoluteIndex = barPart + indexBelow.Value;

            return GetPixelByIndex(dateTimeTransformation, absoluteIndex);
        }

        /// <summary>
        /// Inverse of GetAbsolutePixelByDateTime. Index 4.4 splits into 4 and 0.4, which gives
        /// 10:00 + 0.4 * 5 minutes = 10:02.
        /// </summary>
        public DateTime GetAbsoluteDateTimeByPixel(IDateTimeTransformation dateTimeTransformation, double pixel)
        {
            var absoluteIndex = GetIndexByPixel(dateTimeTransformation, pixel);

            // The cast truncates toward zero. For a negative absolute index, barPart is therefore
            // negative and the time is extrapolated before the open time of that index.
            var index = checked((int)absoluteIndex);

            var barPart = absoluteIndex - index;

            var openTimeByFirstIndex = GetDateTimeByIndex(index);
            var openTimeBySecondIndex = GetDateTimeByIndex(checked(index + 1));

            var absoluteDateTime = openTimeByFirstIndex + TimeSpan.FromMilliseconds(barPart * (openTimeBySecondIndex - openTimeByFirstIndex).TotalMilliseconds);

            return absoluteDateTime;
        }

        public DateTime UtcToUserTime(DateTime utcDateTime)
        {
            return _timeService.UtcToUserTime(utcDateTime);
        }

        /// <summary>
        /// Pixel of the left-edge bar: one gap of DistanceBetweenBarsPixels minus the scroll
        /// offset.
        /// </summary>
        private static double GetOffsetOfFirstBar(IDateTimeTransformation dateTimeTransformation)
        {
            return dateTimeTransformation.ZoomParameters.DistanceBetweenBarsPixels - dateTimeTransformation.XCoordinate.OffsetPixels;
        }
    }
}
