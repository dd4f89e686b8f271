/*
 * Holds formatted price and index distances between two crosshair points. UpdateIfNeeded takes
 * nullable start and end values plus a formatter, and the Updated event reports changes.
 */
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;
using System;

namespace Mobile.ViewModels.Chart.Crosshair.Tool
{
    public interface ICrosshairDistanceMeasureService
    {
        event Action Updated;
        String PriceDistance { get; }
        String DateTimeIndexDistance { get; }

        void UpdateIfNeeded(Double? priceStart, Double? priceEnd, Int32? dateTimeStartIndex, Int32? dateTimeEndIndex, IPriceDistanceFormatter formatter);
    }
}
