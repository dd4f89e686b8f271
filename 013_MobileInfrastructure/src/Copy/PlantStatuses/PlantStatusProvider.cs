/*
 * Keeps an in-memory cache of plant statuses keyed by plant id, answering lookups from it and
 * falling back to a single-plant request when a plant is missing. The cache is rebuilt by an async
 * operation that runs once from the constructor and is restarted whenever the broker repository or
 * the request service changes readiness. A rebuild clears the cache and, only when both
 * dependencies are ready, requests the statuses for every broker account's plant id in one batch
 * before reporting plant statuses as loaded. Dispose removes both event handlers and disposes the
 * operation.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Async;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers.CopyingManagement.StartCopying.AccountSelector;
using Mobile.Domain.Copy.PlantStatuses;

namespace Mobile.Infrastructure.Copy.PlantStatuses
{
    [Export(InstanceKind.Single, "Copy", typeof(IPlantStatusProvider))]
    public class PlantStatusProvider : IPlantStatusProvider
    {
        #region Fields

        private readonly ICopyAvailableRequestsStatusService _availableRequestsStatusService;
        private readonly IBrokersRepository _brokersRepository;
        private readonly ISingularAsyncOperation _cachePlantStatusesOperation;
        private readonly IPlantStatusRequestService _plantStatusRequestService;
        /// <summary>
        /// Filled both by the batch rebuild and by single lookups, and emptied at the start of
        /// every rebuild.
        /// </summary>
        private readonly Dictionary<string, PlantStatus> _statusesCache;

        #endregion Fields

        #region Constructors

        public PlantStatusProvider(IPlantStatusRequestService plantStatusRequestService,
                                   IBrokersRepository brokersRepository,
                                   ISingularAsyncOperationFactory singularAsyncOperationFactory,
                                   ICopyAvailableRequestsStatusService availableRequestsStatusService)
        {
            _plantStatusRequestService = plantStatusRequestService;
            _brokersRepository = brokersRepository;
            _availableRequestsStatusService = availableRequestsStatusService;
            _statusesCache = new Dictionary<string, PlantStatus>();
            // The rebuild is wrapped in an operation object so that each readiness event can
            // restart it through Start.
            _cachePlantStatusesOperation =
                singularAsyncOperationFactory.Create(CachePlantStatusesAsync);

            _plantStatusRequestService.IsReadyChanged += RestartCachePlantStatusesOperation;
            _brokersRepository.IsReadyChanged += RestartCachePlantStatusesOperation;

            // Runs the rebuild once at construction, so the cache is filled if both dependencies
            // are already ready.
            RestartCachePlantStatusesOperation();
        }

        #endregion Constructors

        #region Methods

        public async Task<PlantStatus?> GetPlantStatusAsync(string plantId,
                                                            IPublicCancellationToken cancellationToken)
        {
            // A cache hit returns at once without waiting for the request service to become ready.
            if (_statusesCache.ContainsKey(plantId))
            {
                return _statusesCache[plantId];
            }

            // Waits first because the request service throws InvalidOperationException when it is
            // called while not ready.
            await _plantStatusRequestService.ReadyAsync(cancellationToken);

            PlantStatus? status = await _plantStatusRequestService.GetPlantStatusAsync(plantId, cancellationToken);
            // A null result is not cached, so a later call for the same plant sends the request
            // again.
            if (status.HasValue)
            {
                _statusesCache[plantId] = status.Value;
            }

            return status;
        }

        private async Task CachePlantStatusesAsync(IPublicCancellationToken cancellationToken)
        {
            // Clearing first means that after a readiness loss the cache stays empty and lookups
            // go through the single-plant request path.
            _statusesCache.Clear();
            if (_brokersRepository.IsNotReady() || _plantStatusRequestService.IsNotReady())
            {
                return;
            }

            // Accounts sharing a plant id give repeated ids here; the request service removes the
            // repeats before sending.
            string[] plantIds = _brokersRepository.Items.Select(item => item.Account.PlantId).ToArray();

            Dictionary<string, PlantStatus> statuses =
                await _plantStatusRequestService.GetPlantStatusesAsync(cancellationToken, plantIds);

            // The batch call returns null when the request failed; the cache then stays empty, but
            // the loaded flag is still set below.
            if (statuses != null)
            {
                statuses.ForEach(pair => { _statusesCache[pair.Key] = pair.Value; });
            }

            _availableRequestsStatusService.SetPlantStatusesLoaded();
        }

        public void Dispose()
        {
            _plantStatusRequestService.IsReadyChanged -= RestartCachePlantStatusesOperation;
            _brokersRepository.IsReadyChanged -= RestartCachePlantStatusesOperation;
            _cachePlantStatusesOperation.Dispose();
        }

        private void RestartCachePlantStatusesOperation()
        {
            _cachePlantStatusesOperation.Start(null);
        }

        #endregion Methods
    }
}
