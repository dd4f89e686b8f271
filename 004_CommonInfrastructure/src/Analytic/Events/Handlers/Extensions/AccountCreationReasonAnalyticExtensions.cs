/*
 * Maps AccountCreationReason.Manual to "manually" and Auto to "automatically". Any other value,
 * such as an integer cast to the enum, throws ArgumentOutOfRangeException instead of producing a
 * string.
 */
namespace Common.Infrastructure.Analytic.Events.Handlers.Extensions
{
    using System;

    using Common.Domain.Account;

    public static class AccountCreationReasonAnalyticExtensions
    {
        public static string ToAnalyticString(this AccountCreationReason reason)
        {
            switch (reason)
            {
                case AccountCreationReason.Manual:
                    return AnalyticsConstants.Values.Manually;

                case AccountCreationReason.Auto:
                    return AnalyticsConstants.Values.Automatically;

                default:
                    throw new ArgumentOutOfRangeException(nameof(reason), reason, null);
            }
        }
    }
}
