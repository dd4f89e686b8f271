/*
 * Single analytics event holding a user id, a channel and an optional AppsFlyer id. The AppsFlyer
 * id defaults to null when the caller omits it; all three values are stored unchanged.
 */
namespace Common.Domain.Analytic.Events.Pellaro
{
    public class PellaroCreatedAnalyticEvent : IAnalyticSingleEvent
    {
        public string UserId { get; }
        public string Channel { get; }
        public string AppsFlyerId { get; }

        //appsFlyerId is null if AppFlyer is not used
        public PellaroCreatedAnalyticEvent(string userId, string channel, string appsFlyerId = null)
        {
            UserId = userId;
            Channel = channel;
            AppsFlyerId = appsFlyerId;
        }
    }
}
