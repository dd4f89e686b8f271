/*
 * Anonymous, single-type analytic event holding an IsFirstOpen flag and a MobileInputShown string,
 * both set once in the constructor.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events
{
    public class RegWindowOpenedAnalyticEvent : IAnalyticAnonymousEvent, IAnalyticSingleEvent
    {
        public RegWindowOpenedAnalyticEvent(bool isFirstOpen, string mobileInputShown)
        {
            IsFirstOpen = isFirstOpen;
            MobileInputShown = mobileInputShown;
        }

        public bool IsFirstOpen { get; }
        public string MobileInputShown { get; }
    }
}
