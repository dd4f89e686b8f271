/*
 * Registers both prompt review memento properties with the mapper under their own names, each
 * through a getter and setter delegate pair.
 */
using Core.Mapper.Configuration;

namespace Mobile.Infrastructure.PromptReview
{
    public class PromptReviewMementoMap : ClassMap<PromptReviewMemento>
    {
        public PromptReviewMementoMap()
        {
            Map(nameof(PromptReviewMemento.LastPromptReviewDialogShown), m => m.LastPromptReviewDialogShown, (m, v) => m.LastPromptReviewDialogShown = v);
            Map(nameof(PromptReviewMemento.RedirectToStoreDates), m => m.RedirectToStoreDates, (m, v) => m.RedirectToStoreDates = v);
        }
    }
}
