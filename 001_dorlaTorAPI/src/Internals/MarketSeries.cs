/*
 * Older price-series contract, hidden from editors and marked Obsolete as a whole and per member.
 * Each member's message names the Bars member that replaces it. Prices are exposed as DataSeries,
 * open times as a TimeSeries, alongside the timeframe and the symbol's identity.
 */
using System;
using System.ComponentModel;

namespace dorlaTor.API.Internals
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Obsolete("Use Bars instead")]
    public interface MarketSeries
    {
        /// <summary>
        /// Open, High, Low and Close map one-to-one onto the Bars OpenPrices, HighPrices, LowPrices
        /// and ClosePrices series named in their attributes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use Bars.OpenPrices instead")]
        DataSeries Open { get; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use Bars.HighPrices instead")]
        DataSeries High { get; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use Bars.LowPrices instead")]
        DataSeries Low { get; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use Bars.ClosePrices instead")]
        DataSeries Close { get; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use Bars.TickVolumes instead")]
        DataSeries TickVolume { get; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use Bars.MedianPrices instead")]
        DataSeries Median { get; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use Bars.TypicalPrices instead")]
        DataSeries Typical { get; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use Bars.WeightedPrices instead")]
        DataSeries Weighted { get; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use Bars.WeightedPrices instead")]
        DataSeries WeightedClose { get; }

        /// <summary>
        /// Open times use TimeSeries rather than DataSeries, unlike every price member above.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use Bars.OpenTimes instead")]
        TimeSeries OpenTime { get; }

        /// <summary>
        /// The identity members follow: the timeframe these series belong to, and the symbol as
        /// code and name.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use Bars.TimeFrame instead")]
        TimeFrame TimeFrame { get; }

        /// <summary>
        /// SymbolCode and SymbolName both point to Bars.SymbolName as their replacement.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use Bars.SymbolName instead")]
        string SymbolCode { get; }

        [EditorBrowsable(EditorBrowsableState.Never)]
        [Obsolete("Use Bars.SymbolName instead")]
        string SymbolName { get; }
    }
}
