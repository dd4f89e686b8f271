/*
 * Analytics event with no data, marked as a logged-in event.
 */
using JetBrains.Annotations;

namespace Common.Domain.Analytic.Events
{
    public class EmailConfirmationLinkRequestedAnalyticEvent : IAnalyticLoggedInEvent
    {
        public EmailConfirmationLinkRequestedAnalyticEvent()
        {
        }
    }
}
