/*
 * Analytics event with no data, implementing only the base IAnalyticEvent.
 */
namespace Common.Domain.Analytic.Events.Account
{
    public class SwitchToLiveRibbonClickedAnalyticEvent : IAnalyticEvent
    {
        public SwitchToLiveRibbonClickedAnalyticEvent()
        {
        }
    }
}
