/*
 * Gives a live view of the profile repository's documents, limited to one DocumentType, and
 * submits new documents under that same type. The constructor builds a filtered collection over
 * the repository's Documents, using a by-type filter made from the document type. It then forwards
 * that collection's added, removed and cleared events through its own events. Items enumerates the
 * filtered collection itself, not a snapshot. Dispose unhooks the forwarding handlers and then
 * disposes the filtered collection.
 */
using System;
using System.Collections.Generic;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Connection.Promises;
using Common.Domain.ProfileManagement;
using Common.Domain.Promises;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Core.Container;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    /// <summary>
    /// The profile's uploaded documents of one type, and the upload of new ones of that type.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IKycProfileDocumentRepositoryItems))]
    public class KycProfileDocumentRepositoryItems : IKycProfileDocumentRepositoryItems
    {
        private readonly DocumentType _documentType;
        /// <summary>
        /// Owned by this instance: created in the constructor and disposed in Dispose.
        /// </summary>
        private readonly IFilteredRepositoryItemsCollection<IKycProfileDocumentInfo> _items;
        private readonly IKycProfileRepository _kycProfileRepository;

        public KycProfileDocumentRepositoryItems(
            DocumentType documentType,
            IKycProfileRepository kycProfileRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IFactory<DocumentType, IKycProfileDocumentByTypeFilter> documentByTypeFilterFactory)
        {
            _documentType = documentType;
            _kycProfileRepository = kycProfileRepository;
            _items = filteredRepositoryItemsCollectionFactory.Create(
                kycProfileRepository.Documents,
                documentByTypeFilterFactory.Create(documentType));

            // Because the handlers are attached only after the collection is built, documents
            // already present raise no ItemsAdded; they are visible only through Items.
            _items.ItemsAdded += OnItemsAdded;
            _items.ItemsRemoved += OnItemsRemoved;
            _items.Cleared += OnCleared;
        }

        public event Action<IEnumerable<IKycProfileDocumentInfo>> ItemsAdded;
        public event Action<IEnumerable<IKycProfileDocumentInfo>> ItemsRemoved;
        public event Action Cleared;

        public IEnumerable<IKycProfileDocumentInfo> Items => _items;

        /// <summary>
        /// The document is stored under this instance's document type.
        /// </summary>
        public IPromise<ServerResult> SubmitDocument(string documentName, byte[] documentData)
        {
            // Nothing here adds the document to Items. It can appear there only through the
            // repository's Documents collection passing the type filter.
            return _kycProfileRepository.SubmitDocument(documentName, _documentType, documentData);
        }

        private void OnItemsAdded(IReadOnlyCollection<IKycProfileDocumentInfo> newItems)
        {
            // Each batch is passed on as received, exposed as a plain sequence.
            ItemsAdded?.Invoke(newItems);
        }

        private void OnItemsRemoved(IReadOnlyCollection<IKycProfileDocumentInfo> removedItems)
        {
            ItemsRemoved?.Invoke(removedItems);
        }

        private void OnCleared()
        {
            Cleared?.Invoke();
        }

        public void Dispose()
        {
            // Handlers are removed before disposal, so nothing raised during the collection's
            // disposal reaches subscribers.
            _items.ItemsAdded -= OnItemsAdded;
            _items.ItemsRemoved -= OnItemsRemoved;
            _items.Cleared -= OnCleared;
            _items.Dispose();
        }
    }
}
