/*
 * Payload-free analytic event; the IAnalyticEvent type alone carries its meaning.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events
{
    public class WithdrawalOpenedAnalyticEvent : IAnalyticEvent
    {
    }
}
