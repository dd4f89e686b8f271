/*
 * Immutable analytic event for a passed tutorial step, holding the step name and an int progress
 * value.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events.Tutorial
{
    public class TutorialStepPassedEvent : IAnalyticEvent
    {
        public TutorialStepPassedEvent(string step, int progress)
        {
            Step = step;
            Progress = progress;
        }

        public string Step { get; }
        public int Progress { get; }
    }
}
