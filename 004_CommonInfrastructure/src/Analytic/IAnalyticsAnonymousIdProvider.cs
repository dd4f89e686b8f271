/*
 * Contract with a single method that returns the anonymous id used for analytics.
 */
namespace Common.Infrastructure.Analytic
{
    public interface IAnalyticsAnonymousIdProvider
    {
        string GetAnonymousId();
    }
}
