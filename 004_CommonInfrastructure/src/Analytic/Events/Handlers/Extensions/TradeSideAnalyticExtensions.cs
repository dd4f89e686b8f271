/*
 * Maps TradeSide.Buy to "buy" and Sell to "sell". Any other value, such as an undefined cast
 * integer, throws ArgumentOutOfRangeException instead of returning a string.
 */
namespace Common.Infrastructure.Analytic.Events.Handlers.Extensions
{
    using System;

    using Common.Domain;

    public static class TradeSideAnalyticExtensions
    {
        public static string ToAnalyticString(this TradeSide tradeSide)
        {
            switch (tradeSide)
            {
                case TradeSide.Buy:
                    return AnalyticsConstants.Values.Buy;

                case TradeSide.Sell:
                    return AnalyticsConstants.Values.Sell;

                default:
                    throw new ArgumentOutOfRangeException(nameof(tradeSide), tradeSide, null);
            }
        }
    }
}
