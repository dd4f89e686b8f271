/*
 * Analytic event typed as IAnalyticAnonymousEvent and IAnalyticSingleEvent rather than plain
 * IAnalyticEvent, carrying one MobileInputShown string fixed at construction.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events
{
    public class LoginOpenedAnalyticEvent : IAnalyticAnonymousEvent, IAnalyticSingleEvent
    {
        public LoginOpenedAnalyticEvent(string mobileInputShown)
        {
            MobileInputShown = mobileInputShown;
        }

        public string MobileInputShown { get; }
    }
}
