/*
 * Immutable analytic event holding one ChartTutorialSkippedMethod value, fixed by the constructor
 * and exposed through a getter-only property.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events
{
    public sealed class ChartTutorialSkipped : IAnalyticEvent
    {
        public ChartTutorialSkipped(ChartTutorialSkippedMethod chartTutorialSkippedMethod)
        {
            ChartTutorialSkippedMethod = chartTutorialSkippedMethod;
        }

        public ChartTutorialSkippedMethod ChartTutorialSkippedMethod { get; }
    }
}
