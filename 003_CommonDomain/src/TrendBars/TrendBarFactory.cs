/*
 * Builds a TrendBar from a plain DateTime by turning the time into a DateTimeKey with
 * ToDateTimeWithZeroOffset.
 */
using System;
using Common.Domain.Extensions;

namespace Common.Domain.TrendBars
{
    public static class TrendBarFactory
    {
        public static TrendBar Create(DateTime openDateTime, Double open, Double high, Double low, Double close, Int64 tickVolume)
        {
            return new TrendBar(openDateTime.ToDateTimeWithZeroOffset(), open, high, low, close, tickVolume);
        }
    }
}
