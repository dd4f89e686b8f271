/*
 * Sends plant status list requests through the copy communicator and converts each response into a
 * dictionary of domain statuses keyed by plant id. Readiness follows the available-requests status
 * reader: the service is ready only while all requests or follower requests are allowed, and this
 * is recomputed on every StatusChanged event. Both query methods assert the main thread and throw
 * when the service is not ready. The single-plant query delegates to the batch query and picks its
 * entry out. Dispose removes the StatusChanged handler.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Tasks;
using Common.Domain.Extensions;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.PlantStatuses;
using Mobile.Domain.Extensions;
using Mobile.Infrastructure.Extensions;

namespace Mobile.Infrastructure.Copy.PlantStatuses
{
    [Export(InstanceKind.Single, "Copy", typeof(IPlantStatusRequestService))]
    public class PlantStatusRequestService : ReadyStatusProviderBase, IPlantStatusRequestService
    {
        #region Fields

        private static readonly ILogger _logger =
            LoggerFactory.GetClassLogger("PlantStatusRequestService");

        private readonly ICopyAvailableRequestsStatusReader _availableRequestsStatusReader;
        private readonly ICopyCommunicator _copyCommunicator;

        #endregion Fields

        #region Constructors

        public PlantStatusRequestService(ICopyCommunicator copyCommunicator,
                                         ICopyAvailableRequestsStatusReader availableRequestsStatusReader) :
            base(ThreadKind.Main)
        {
            _copyCommunicator = copyCommunicator;
            _availableRequestsStatusReader = availableRequestsStatusReader;
            _availableRequestsStatusReader.StatusChanged += UpdateIsReady;
            // Sets the initial readiness from the reader's current status, since StatusChanged
            // only reports later changes.
            UpdateIsReady();
        }

        #endregion Constructors

        #region Methods

        public async Task<PlantStatus?> GetPlantStatusAsync(string plantId, IPublicCancellationToken cancellationToken)
        {
            ThreadAssert.IsMain();
            // Throws InvalidOperationException when IsReady is false, so callers must wait for
            // readiness first.
            this.ThrowInvalidOperationExceptionIfNotReady(nameof(PlantStatusRequestService));

            Dictionary<string, PlantStatus> plantStatuses =
                await GetPlantStatusesAsync(cancellationToken, plantId);

            // Null covers both a failed request and a response that did not include the requested
            // plant.
            if (plantStatuses == null || !plantStatuses.ContainsKey(plantId))
            {
                return null;
            }

            return plantStatuses[plantId];
        }

        public async Task<Dictionary<string, PlantStatus>>
            GetPlantStatusesAsync(IPublicCancellationToken cancellationToken, params string[] plantIds)
        {
            ThreadAssert.IsMain();
            this.ThrowInvalidOperationExceptionIfNotReady(nameof(PlantStatusRequestService));

            var request = new ProtoJMPlantStatusListReq();
            // Repeated ids are sent only once, e.g. ["A", "B", "A"] becomes ["A", "B"].
            List<string> distinctPlantIds = plantIds.Distinct().ToList();

            request.PlantId.AddRange(distinctPlantIds);

            RequestResult<ProtoJMPlantStatusListRes> result =
                await _copyCommunicator.SendRequestAsTask<ProtoJMPlantStatusListRes>(request, cancellationToken);

            // A failed request yields null instead of an exception, so every caller has to check
            // for null.
            if (!result.Succeed)
            {
                return null;
            }

            List<ProtoJMPlantStatus> plantStatuses = result.Response.PlantStatus;

            // DistinctBy keeps the first status for each plant id, e.g. entries A1, B, A2 reduce
            // to A1 and B.
            List<ProtoJMPlantStatus> distinctPlantStatuses =
                Enumerable.DistinctBy(plantStatuses, status => status.PlantId).ToList();

            if (plantStatuses.Count != distinctPlantStatuses.Count)
            {
                // The warning lists every plant id in the response, repeats included, so the
                // duplicates can be seen.
                _logger.Warn("Duplicated plantIds in response. " +
                             $"'{string.Join(", ", plantStatuses.Select(status => status.PlantId))}'");
            }

            return distinctPlantStatuses.ToDictionary(plantStatuses => plantStatuses.PlantId,
                                                      plantStatuses => plantStatuses.PlantStatus.ToDomain());
        }

        public void Dispose()
        {
            _availableRequestsStatusReader.StatusChanged -= UpdateIsReady;
        }

        private void UpdateIsReady()
        {
            // Any other reader status, including one where requests are disabled, makes the
            // service not ready.
            IsReady = _availableRequestsStatusReader.Status == AvailableStatus.AllRequestsAllowed ||
                      _availableRequestsStatusReader.Status == AvailableStatus.FollowersRequestsAllowed;
        }

        #endregion Methods
    }
}
