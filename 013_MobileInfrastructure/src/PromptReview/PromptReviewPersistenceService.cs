/*
 * Wraps the prompt review memento so reads come straight from it and each change made through this
 * service triggers a save. The memento is resolved lazily on first access, and construction
 * asserts that it runs on the main thread.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Persistence;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.PromptReview;

namespace Mobile.Infrastructure.PromptReview
{
    [Export(InstanceKind.Single, typeof(IPromptReviewPersistenceService))]
    public class PromptReviewPersistenceService : IPromptReviewPersistenceService
    {
        private readonly IPersistenceService _persistenceService;
        private readonly Lazy<PromptReviewMemento> _promptReviewMemento;

        public PromptReviewPersistenceService(
            Lazy<PromptReviewMemento> promptReviewMemento,
            IPersistenceService persistenceService)
        {
            ThreadAssert.IsMain();

            _promptReviewMemento = promptReviewMemento;
            _persistenceService = persistenceService;
        }

        public DateTime? LastPromptReviewDialogShown
        {
            get => _promptReviewMemento.Value.LastPromptReviewDialogShown;
            set
            {
                _promptReviewMemento.Value.LastPromptReviewDialogShown = value;
                // SaveAsync is not awaited, so the setter returns before the save finishes.
                _persistenceService.SaveAsync();
            }
        }

        /// <summary>
        /// Returns the memento's live list; adding to it directly changes the memento without
        /// saving, unlike AddRedirectDate.
        /// </summary>
        public IList<DateTime> RedirectToStoreDates => _promptReviewMemento.Value.RedirectToStoreDates;

        public void AddRedirectDate(DateTime date)
        {
            _promptReviewMemento.Value.RedirectToStoreDates.Add(date);
            _persistenceService.SaveAsync();
        }
    }
}
