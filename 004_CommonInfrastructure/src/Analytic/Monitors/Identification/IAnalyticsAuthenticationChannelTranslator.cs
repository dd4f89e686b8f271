/*
 * Contract that turns either a login method or an auth method into the string used as the
 * authentication channel in analytics.
 */
namespace Common.Infrastructure.Analytic.Monitors.Identification
{
    using Common.Domain.Connection;
    using Common.Domain.CId.Authentication;

    public interface IAnalyticsAuthenticationChannelTranslator
    {
        string FromLoginMethod(CIdLoginMethod eventArgsLoginMethod);
        string FromAuthMethod(CIdAuthMethod eventArgsAuthMethod);
    }
}
