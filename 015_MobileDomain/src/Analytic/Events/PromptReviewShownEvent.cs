/*
 * Immutable analytic event recording a profit figure in USD and whether the review was opened,
 * both fixed at construction.
 */
using Common.Domain.Analytic.Events;

namespace Mobile.Domain.Analytic.Events
{
    public class PromptReviewShownEvent : IAnalyticEvent
    {
        public PromptReviewShownEvent(decimal profitInUsd, bool reviewOpened)
        {
            ProfitInUsd = profitInUsd;
            ReviewOpened = reviewOpened;
        }

        public decimal ProfitInUsd { get; }
        public bool ReviewOpened { get; }
    }
}
