/*
 * Maintains the plants used by the parent accounts, each paired with a status fetched from the
 * plant status service. Changes to the account collection, and either dependency becoming ready,
 * restart one shared async request operation. When either dependency becomes not ready, this
 * repository becomes not ready at once, and it becomes ready again only after a request completes.
 * The request asks for the distinct plant ids of all accounts and reconciles the collection
 * against the reply. Account updates are forwarded as AnyAccountUpdated, and Dispose detaches
 * every handler and disposes the operation.
 */
using System;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.Extensions;
using Common.Domain.Repositories.Collections;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;

namespace Mobile.Infrastructure.Copy.Followers.CopyingManagement.StartCopying.AccountSelector {
    /// <summary>
    /// Each resolution creates its own instance, which subscribes to the shared dependencies in its
    /// constructor and has to be disposed to detach those handlers.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IParentAccountsPlantsRepository))]
    public sealed class ParentAccountsPlantsRepository
        : ReadyStatusProviderBase, IParentAccountsPlantsRepository, IDisposable {
        private readonly IParentAccountsRepository _parentAccountsRepository;
        private readonly IPlantStatusRequestService _plantStatusRequestService;
        private readonly RepositoryItemsCollection<Plant> _repositoryItemsCollection;
        /// <summary>
        /// Wraps RequestPlantStatuses, and every trigger calls Start on it instead of invoking that
        /// method directly.
        /// </summary>
        private readonly ISingularAsyncOperation _singularAsyncOperation;

        public ParentAccountsPlantsRepository(
            IParentAccountsRepository parentAccountsRepository,
            IPlantStatusRequestService plantStatusRequestService,
            ISingularAsyncOperationFactory singularAsyncOperationFactory) : base(ThreadKind.Main) {
            _parentAccountsRepository = parentAccountsRepository;
            _plantStatusRequestService = plantStatusRequestService;
            _singularAsyncOperation =
                singularAsyncOperationFactory.Create(RequestPlantStatuses);
            _repositoryItemsCollection = new RepositoryItemsCollection<Plant>(ThreadKind.Main);
            _parentAccountsRepository.Accounts.Changed += StartRequestPlantStatusesOperation;
            _parentAccountsRepository.AccountUpdated += OnAccountUpdated;
            _parentAccountsRepository.IsReadyChanged += OnParentAccountsRepositoryReadyChanged;
            _plantStatusRequestService.IsReadyChanged += OnPlantStatusRequestServiceIsReadyChanged;
            // An initial request is started at construction. If a dependency is not ready yet, the
            // request returns without effect and the ready-change handlers start it again later.
            StartRequestPlantStatusesOperation();
        }

        public IRepositoryItems<Plant> Items => _repositoryItemsCollection;

        public event Action AnyAccountUpdated;

        /// <summary>
        /// Readiness drops immediately here, but it is restored only by a completed request, not by
        /// the service becoming ready again.
        /// </summary>
        private void OnPlantStatusRequestServiceIsReadyChanged() {
            if (_plantStatusRequestService.IsNotReady()) {
                IsReady = false;
            } else {
                StartRequestPlantStatusesOperation();
            }
        }

        private void OnParentAccountsRepositoryReadyChanged() {
            if (_parentAccountsRepository.IsNotReady()) {
                IsReady = false;
            } else {
                StartRequestPlantStatusesOperation();
            }
        }

        private void OnAccountUpdated() {
            AnyAccountUpdated.Raise();
        }

        private async Task RequestPlantStatuses(IPublicCancellationToken publicCancellationToken) {
            // Returns quietly when either dependency is not ready, leaving both IsReady and the
            // collection as they are.
            if (_parentAccountsRepository.IsNotReady() || _plantStatusRequestService.IsNotReady()) {
                return;
            }

            // Each plant id is requested once, even when several accounts share it. A null result
            // ends the call below without touching the collection or IsReady.
            var plantStatusesResult = await _plantStatusRequestService.GetPlantStatusesAsync(
                                                                          publicCancellationToken,
                                                                          _parentAccountsRepository.Accounts
                                                                              .Select(a => a.PlantId)
                                                                              .Distinct().ToArray())
                                                                      .HandleCancellationForNullable();

            var pairs = plantStatusesResult;
            if (pairs is null) {
                return;
            }

            // Reconciliation is keyed by plant id. With current plants P1 and P2 and a reply for
            // P2 and P3, P1 is removed, P2 keeps its existing Plant object and P3 is added. This
            // step does not replace a kept plant, so a new status for P2 in the reply is not
            // applied.
            var plantsToRemove = _repositoryItemsCollection.Where(i =>
                                                                      pairs.All(pair => pair.Key != i.PlantId));
            _repositoryItemsCollection.RemoveRange(plantsToRemove);

            var newItems = pairs
                           .Where(p => _repositoryItemsCollection.All(i => i.PlantId != p.Key))
                           .Select(pair => new Plant(pair.Key, pair.Value));
            _repositoryItemsCollection.AddRange(newItems);
            // Set only after a non-null reply has been reconciled.
            IsReady = true;
        }

        private void StartRequestPlantStatusesOperation() {
            _singularAsyncOperation.Start();
        }

        public void Dispose() {
            _parentAccountsRepository.Accounts.Changed -= StartRequestPlantStatusesOperation;
            _parentAccountsRepository.AccountUpdated -= OnAccountUpdated;
            _parentAccountsRepository.IsReadyChanged -= OnParentAccountsRepositoryReadyChanged;
            _plantStatusRequestService.IsReadyChanged -= OnPlantStatusRequestServiceIsReadyChanged;
            _singularAsyncOperation.Dispose();
        }
    }
}
