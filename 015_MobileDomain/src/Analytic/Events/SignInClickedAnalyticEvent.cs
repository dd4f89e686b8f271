/*
 * Anonymous, single-type analytic event for a sign-in tap, holding the
 * CIdAccountRegistrationMethod used and a MobileInputShown string, both fixed at construction.
 */
using Common.Domain.Analytic.Events;
using Mobile.Domain.CId;

namespace Mobile.Domain.Analytic.Events
{
    public class SignInClickedAnalyticEvent : IAnalyticAnonymousEvent, IAnalyticSingleEvent
    {
        /// <summary>
        /// MobileInputShown is a string, not a bool, so its accepted values are defined by callers,
        /// not here.
        /// </summary>
        public SignInClickedAnalyticEvent(CIdAccountRegistrationMethod registrationMethod, string mobileInputShown)
        {
            RegistrationMethod = registrationMethod;
            MobileInputShown = mobileInputShown;
        }

        public CIdAccountRegistrationMethod RegistrationMethod { get; }
        public string MobileInputShown { get; }
    }
}
