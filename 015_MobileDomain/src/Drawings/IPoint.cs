/*
 * Declares a chart point with a nullable price and time, each with its own change event, plus a
 * general Updated event.
 */
using System;

namespace Mobile.Domain.Drawings
{
    public interface IPoint
    {
        double? Price { get; set; }
        DateTime? DateTime { get; set; }
        event Action PriceUpdated;
        event Action DateTimeUpdated;
        event Action Updated;
    }
}
