/*
 * Analytics event with no data, marked as both anonymous and single.
 */
using JetBrains.Annotations;

namespace Common.Domain.Analytic.Events.Account
{
    public class WasAuthorizedAnalyticEvent : IAnalyticAnonymousEvent, IAnalyticSingleEvent
    {
        public WasAuthorizedAnalyticEvent()
        {
        }
    }
}
