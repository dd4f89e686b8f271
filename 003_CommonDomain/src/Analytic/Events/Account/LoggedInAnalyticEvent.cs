/*
 * Single analytics event carrying the user id and channel of a login, both stored unchanged from
 * the constructor.
 */
using JetBrains.Annotations;

namespace Common.Domain.Analytic.Events.Account
{
    public class LoggedInAnalyticEvent : IAnalyticSingleEvent
    {
        public string UserId { get; }
        public string Channel { get; }

        public LoggedInAnalyticEvent(string userId, string channel)
        {
            UserId = userId;
            Channel = channel;
        }
    }
}
