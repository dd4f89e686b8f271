/*
 * Analytics event with no data, marked as a logged-in event.
 */
using JetBrains.Annotations;

namespace Common.Domain.Analytic.Events.Account
{
    public class SignOutClickedAnalyticEvent : IAnalyticLoggedInEvent
    {
        public SignOutClickedAnalyticEvent()
        {
        }
    }
}
