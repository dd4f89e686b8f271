/*
 * An OHLC price bar with a tick volume, keyed by a DateTimeKey open time. The constructor sets
 * every value once, and nothing checks that High and Low bound Open and Close.
 */
using System;

namespace Common.Domain.TrendBars
{
    [System.Diagnostics.DebuggerDisplay("{OpenDateTime}, {Open}, {High}, {Low}, {Close}, {TickVolume}")]
    public class TrendBar
    {
        public TrendBar(DateTimeKey openDateTime, Double open, Double high, Double low, Double close, Int64 tickVolume)
        {
            OpenDateTime = openDateTime;
            Open = open;
            High = high;
            Low = low;
            Close = close;
            TickVolume = tickVolume;
        }

        public DateTimeKey OpenDateTime { get; private set; }

        public Double Open { get; private set; }

        public Double High { get; private set; }

        public Double Low { get; private set; }

        public Double Close { get; private set; }
        
        public Int64 TickVolume { get; private set; }

        /// <summary>
        /// The key is formatted by its own ToString, so the open time shows as "time [offset]".
        /// </summary>
        public override String ToString()
        {
            return String.Format("OpenDateTime: {0}, Open: {1}, High: {2}, Low: {3}, Close: {4}, TickVolume: {5}", OpenDateTime, Open, High, Low, Close, TickVolume);
        }
    }
}
