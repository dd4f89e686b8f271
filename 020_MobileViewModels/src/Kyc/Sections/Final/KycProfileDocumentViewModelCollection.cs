/*
 * Keeps an observable list of per-document view models in step with the profile document
 * repository. At construction it adds a view model for each existing repository item. After that
 * it follows the repository's ItemsAdded, ItemsRemoved and Cleared events. Documents are matched
 * by Name, so names act as keys. Create adds an in-progress view model at once and submits the
 * file. On success the view model is marked Uploaded; on failure it is removed. The _disposed flag
 * lets a submission that finishes after Dispose return its result without touching the list.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;
using Mobile.Domain.Services.Files;
using Mobile.ViewModels.Collections;

namespace Mobile.ViewModels.Kyc.Sections.Final
{
    [Export(InstanceKind.PerDependency, typeof(IKycProfileDocumentViewModelCollection))]
    public class KycProfileDocumentViewModelCollection : IKycProfileDocumentViewModelCollection
    {
        private readonly ObservableCollection<IKycProfileSingleDocumentViewModel> _collection;
        private readonly IKycProfileDocumentRepositoryItems _repositoryItems;
        private readonly IFactory<string, IKycProfileSingleDocumentViewModel> _viewModelFactory;
        /// <summary>
        /// Set by Dispose and checked after the awaited submit, because an upload can finish after
        /// teardown.
        /// </summary>
        private bool _disposed;

        public KycProfileDocumentViewModelCollection(
            IKycProfileDocumentRepositoryItems repositoryItems,
            IFactory<string, IKycProfileSingleDocumentViewModel> viewModelFactory)
        {
            _repositoryItems = repositoryItems;
            _viewModelFactory = viewModelFactory;
            _collection = new ObservableCollection<IKycProfileSingleDocumentViewModel>();

            // Existing items are loaded before the event handlers are attached.
            _repositoryItems.Items.ForEach(AddNew);

            _repositoryItems.ItemsAdded += OnItemAdded;
            _repositoryItems.ItemsRemoved += OnItemsRemoved;
            _repositoryItems.Cleared += OnCleared;
        }

        public IUIThreadCollection<IKycProfileSingleDocumentViewModel> AsUIThreadCollection()
        {
            return _collection.AsUIThreadCollection();
        }

        public bool Contains(IFile file)
        {
            // Matches by name only, so a different file with the same name counts as already
            // present.
            return _collection.Any(vm => vm.Name == file.Name);
        }

        public async Task<ServerResult> Create(IFile file)
        {
            var viewModel = _viewModelFactory.Create(file.Name);
            // Added before the upload starts, so the list shows the entry in its initial
            // in-progress state while the submit runs.
            _collection.Add(viewModel);

            var result = await _repositoryItems.SubmitDocument(file.Name, file.Data).AsTaskWithoutException();

            // After Dispose the view models have already been disposed, so the result is returned
            // without changing state or the list.
            if (_disposed)
            {
                return result;
            }

            if (result.Succeed)
            {
                viewModel.State = KycProfileDocumentState.Uploaded;
            }
            else
            {
                // On failure the placeholder entry is removed and disposed, so it does not linger
                // in the list.
                _collection.Remove(viewModel);
                viewModel.Dispose();
            }

            return result;
        }

        private void OnCleared()
        {
            DisposeAllViewModels();
            _collection.Clear();
        }

        private void OnItemsRemoved(IEnumerable<IKycProfileDocumentInfo> removedItems)
        {
            foreach (var item in removedItems)
            {
                // Only the first view model with a matching name is removed. Removed items that
                // have no matching view model are ignored.
                var removedViewModel = _collection.FirstOrDefault(vm => vm.Name == item.Name);
                if (removedViewModel != null)
                {
                    _collection.Remove(removedViewModel);
                    removedViewModel.Dispose();
                }
            }
        }

        private void OnItemAdded(IEnumerable<IKycProfileDocumentInfo> newItems)
        {
            foreach (var item in newItems)
            {
                // Items are skipped if a view model with that name already exists, for example an
                // entry Create added for the same name, so it is not added twice.
                if (_collection.All(vm => vm.Name != item.Name))
                {
                    AddNew(item);
                }
            }
        }

        private void AddNew(IKycProfileDocumentInfo item)
        {
            var kycProfileSingleDocumentViewModel = _viewModelFactory.Create(item.Name);
            // An invalid item shows HasWarning with a fixed message. A valid item shows Uploaded
            // with an empty warning.
            kycProfileSingleDocumentViewModel.State = item.IsValid
                ? KycProfileDocumentState.Uploaded
                : KycProfileDocumentState.HasWarning;
            kycProfileSingleDocumentViewModel.Warning = item.IsValid ? string.Empty : "Please upload a valid document";
            _collection.Add(kycProfileSingleDocumentViewModel);
        }

        private void DisposeAllViewModels()
        {
            // Disposes every view model but leaves them in the list. OnCleared empties the list
            // afterwards; Dispose does not.
            _collection.DisposeAll();
        }

        public void Dispose()
        {
            // The flag is set first, so a Create that resumes later sees it and leaves the list
            // alone.
            _disposed = true;
            DisposeAllViewModels();
            _repositoryItems.ItemsAdded -= OnItemAdded;
            _repositoryItems.ItemsRemoved -= OnItemsRemoved;
            _repositoryItems.Cleared -= OnCleared;
        }
    }
}
