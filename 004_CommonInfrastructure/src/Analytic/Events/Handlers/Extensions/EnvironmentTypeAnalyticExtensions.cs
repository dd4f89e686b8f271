/*
 * Turns an account environment into the analytics texts "demo" or "live", starting either from a
 * nullable EnvironmentType or from an is-live flag.
 */
namespace Common.Infrastructure.Analytic.Events.Handlers.Extensions
{
    using System;

    using Common.Domain.Account;

    public static class EnvironmentTypeAnalyticExtensions
    {
        public static string ToAnalyticString(this EnvironmentType? environmentType)
        {
            switch (environmentType)
            {
                case EnvironmentType.Demo:
                    return AnalyticsConstants.Values.Demo;

                case EnvironmentType.Live:
                    return AnalyticsConstants.Values.Live;

                // A null environment returns C# null, not Values.Null's text "null". Only an
                // undefined enum value throws.
                case null:
                    return null;

                default:
                    throw new ArgumentOutOfRangeException(nameof(environmentType), environmentType, null);
            }
        }

        /// <summary>
        /// Needs no null handling: true gives "live" and false gives "demo".
        /// </summary>
        public static string IsLiveToAnalyticString(this bool isLive)
        {
            return isLive ? AnalyticsConstants.Values.Live : AnalyticsConstants.Values.Demo;
        }
    }
}
