/*
 * Immutable analytic event holding one ChartTutorialStartedMethod value, fixed by the constructor
 * and exposed through a getter-only property.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events
{
    public sealed class ChartTutorialStarted : IAnalyticEvent
    {
        public ChartTutorialStarted(ChartTutorialStartedMethod chartTutorialStartedMethod)
        {
            ChartTutorialStartedMethod = chartTutorialStartedMethod;
        }

        public ChartTutorialStartedMethod ChartTutorialStartedMethod { get; }
    }
}
