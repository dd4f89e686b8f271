/*
 * Holds one chart bar as an immutable value. Only code in this assembly can create one, through
 * the internal constructor, which sets all six values once behind get-only properties. ToString
 * prints every value next to its property name, for logs.
 */
using System;

namespace dorlaTor.API
{
    /// <summary>
    /// One bar of a chart, with its open time in the algo's time zone.
    /// </summary>
    public readonly struct Bar
    {
        internal Bar(DateTime openTime, double open, double high, double low, double close, double tickVolume)
        {
            OpenTime = openTime;
            Open = open;
            High = high;
            Low = low;
            Close = close;
            TickVolume = tickVolume;
        }

        public DateTime OpenTime { get; }

        public double Open { get; }

        public double High { get; }

        public double Low { get; }

        public double Close { get; }

        public double TickVolume { get; }

        public override string ToString()
        {
            return $"{nameof(OpenTime)}: {OpenTime}, {nameof(Open)}: {Open}, {nameof(High)}: {High}, {nameof(Low)}: {Low}, {nameof(Close)}: {Close}, {nameof(TickVolume)}: {TickVolume}";
        }
    }
}
