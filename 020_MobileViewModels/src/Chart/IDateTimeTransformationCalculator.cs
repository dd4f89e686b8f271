/*
 * Converts between record indices, pixels and date times for one date-time transformation, and
 * between UTC and user time. Pixel methods take the transformation as an argument, so one
 * calculator serves any transformation passed in. Absolute variants map date times and pixels
 * without the relative offset, and one returns a nullable pixel.
 */
using Common.Domain.TrendBars;
using System;

namespace Mobile.ViewModels.Chart
{
    public interface IDateTimeTransformationCalculator
    {
        DateTime StartDate(IDateTimeTransformation dateTimeTransformation);

        DateTime EndDate(IDateTimeTransformation dateTimeTransformation);

        TimeSpan UserTimeOffset();

        double GetPixelByIndex(IDateTimeTransformation dateTimeTransformation, double index);

        double GetPixelByDateTime(IDateTimeTransformation dateTimeTransformation, DateTime dateTime);

        /// <summary>
        /// Overload taking a RoundedTo value to align the date time before mapping it.
        /// </summary>
        double GetPixelByDateTime(IDateTimeTransformation dateTimeTransformation, DateTime dateTime, RoundedTo roundedTo);

        double GetIndexByPixel(IDateTimeTransformation dateTimeTransformation, double pixel);

        DateTime GetDateTimeByPixel(IDateTimeTransformation dateTimeTransformation, double pixel);

        /// <summary>
        /// Converts a distance, not a position, so the answer is a width in pixels.
        /// </summary>
        double GetPixelDistanceFromIndexDistance(IDateTimeTransformation dateTimeTransformation, double indexDistance);

        /// <summary>
        /// Index lookups take no transformation argument, unlike the pixel methods above.
        /// </summary>
        DateTime GetUserDateTimeByIndex(int index);

        DateTime GetDateTimeByIndex(int index);

        /// <summary>
        /// Both input and result are nullable int and DateTime, so either may be absent.
        /// </summary>
        int? GetIndexOrNullByDateTime(DateTime? dateTime);

        /// <summary>
        /// Returns double?, so an absolute pixel can be absent for a given date time.
        /// </summary>
        double? GetAbsolutePixelByDateTime(IDateTimeTransformation dateTimeTransformation, DateTime dateTime);

        DateTime GetAbsoluteDateTimeByPixel(IDateTimeTransformation dateTimeTransformation, double pixel);

        DateTime UtcToUserTime(DateTime utcDateTime);
    }
}
