/*
 * Shows the review prompt dialog with the given parameters.
 */
using Mobile.Domain.PromptReview;

namespace Mobile.Infrastructure.PromptReview
{
    public interface IPromptReviewDialogService
    {
        void Show(PromptReviewParameters promptReviewParameters);
    }
}
