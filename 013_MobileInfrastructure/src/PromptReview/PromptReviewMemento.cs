/*
 * Stored review-prompt state: when the dialog was last shown, null if never, and the dates of
 * store redirects, which start as an empty list.
 */
using Common.Domain.Persistence;
using System;
using System.Collections.Generic;

namespace Mobile.Infrastructure.PromptReview
{
    public class PromptReviewMemento : IRootMemento, IStorableMemento
    {
        public DateTime? LastPromptReviewDialogShown { get; set; }
        public List<DateTime> RedirectToStoreDates { get; set; } = new List<DateTime>();
    }
}
