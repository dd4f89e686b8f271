using System;

namespace dorlaTor.API
{
    /// <summary>
    /// One price level of the order book.
    /// </summary>
    public interface MarketDepthEntry
    {
        [Obsolete("Use VolumeInUnits instead")]
        long Volume { get; }

        double VolumeInUnits { get; }

        double Price { get; }
    }
}
