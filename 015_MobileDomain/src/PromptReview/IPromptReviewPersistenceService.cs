/*
 * Persists when the review prompt was last shown, as a nullable time, and the dates of store
 * redirects, appended through AddRedirectDate.
 */
using System;
using System.Collections.Generic;

namespace Mobile.Domain.PromptReview
{
    public interface IPromptReviewPersistenceService
    {
        DateTime? LastPromptReviewDialogShown { get; set; }
        IList<DateTime> RedirectToStoreDates { get; }
        void AddRedirectDate(DateTime date);
    }
}
