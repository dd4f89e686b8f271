/*
 * Immutable analytic event for a finished tutorial, holding a TradeResult string and an int
 * TotalStepsInFlow.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events.Tutorial
{
    public class TutorialFinishedEvent : IAnalyticEvent
    {
        public TutorialFinishedEvent(string tradeResult, int totalStepsInFlow)
        {
            TradeResult = tradeResult;
            TotalStepsInFlow = totalStepsInFlow;
        }

        public string TradeResult { get; }
        public int TotalStepsInFlow { get; }
    }
}
