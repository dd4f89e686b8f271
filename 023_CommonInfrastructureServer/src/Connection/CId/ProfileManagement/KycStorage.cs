/*
 * Sends a user's KYC requests over the CId main connection and passes on KYC change events for the
 * current plant. Each outgoing request is stamped with the plant id and broker name from
 * IServerParametersService. Document upload is checked locally by IDocumentContentValidator first.
 * Profile updates are reduced to a request of changed fields by IUpdateKycRequestCalculator, and
 * nothing is sent when no field changed. The push subscription is made in the constructor and
 * released in Dispose.
 */
using System;
using Core.Connection.Protobuf.CId.Messages;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.CId.ProfileManagement;
using Common.Domain.CId.Storage;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Parameters;
using Common.Domain.Promises;
using Common.Infrastructure.Server.ProfileManagement;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Connection.CId.ProfileManagement
{
    [Export(InstanceKind.Single, "ProfileManagement", typeof(IKycStorage))]
    public class KycStorage : ReadyStatusWrapper, IKycStorage
    {
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IDocumentContentValidator _documentContentValidator;
        /// <summary>
        /// Handle for the update-event callback. Disposing it in Dispose is what stops OnKycUpdated
        /// from being called.
        /// </summary>
        private readonly IDisposable _kycUpdatedEventSubscription;
        private readonly IServerParametersService _serverParametersService;
        private readonly IUpdateKycRequestCalculator _updateKycRequestCalculator;

        public KycStorage(
            ICIdMainConnectionManager cIdMainConnectionManager,
            IDocumentContentValidator documentContentValidator,
            IUpdateKycRequestCalculator updateKycRequestCalculator,
            IServerParametersService serverParametersService) : base(cIdMainConnectionManager)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _documentContentValidator = documentContentValidator;
            _updateKycRequestCalculator = updateKycRequestCalculator;
            _serverParametersService = serverParametersService;

            // Registered during construction, so update events are forwarded from the moment the
            // instance exists, even before any LoadAsync call.
            _kycUpdatedEventSubscription = _cIdMainConnectionManager.RegisterCallback<ProtoCIDPellaroKycUpdateEvent>(OnKycUpdated);
        }

        /// <summary>
        /// Resolves through OnGetKycResponseReceived, so callers get a GetObjectResult instead of
        /// the raw promise result.
        /// </summary>
        public IPromise<GetObjectResult<ProtoCIDPellaroKyc>> LoadAsync()
        {
            return _cIdMainConnectionManager.SendRequestAsPromise(new ProtoCIDPellaroGetKycUserReq
                {
                    PlantId = _serverParametersService.PlantId,
                    BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName
                })
                .ConvertResult(OnGetKycResponseReceived);
        }

        public IPromise<ServerResult> ActivateAsync()
        {
            return _cIdMainConnectionManager.SendRequestAsPromise(
                new ProtoCIDPellaroSubmitKycReq
                {
                    PlantId = _serverParametersService.PlantId,
                    BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName
                });
        }

        public event Action<ProtoCIDPellaroKyc> KycUpdated;

        public IPromise<ServerResult> SubmitDocumentAsync(string name, ProtoCIDPellaroKycDocumentType type, string content)
        {
            Error error = _documentContentValidator.TryGetError(content);

            // A validator error short-circuits the call: an already-completed failed ServerResult
            // is returned and nothing is sent. Only content is validated; name and type are sent
            // without checks here.
            return error != null
                ? Promise.WithResult(new ServerResult(error)) 
                : _cIdMainConnectionManager.SendRequestAsPromise(new ProtoCIDPellaroKycDocumentUploadUserReq
                {
                    Type = type,
                    DocumentDisplayName = name,
                    PlantId = _serverParametersService.PlantId,
                    Content = content,
                    BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName
                });
        }

        public IPromise<ServerResult> UpdateKycAsync(ProtoCIDPellaroKyc original, ProtoCIDPellaroKyc modified)
        {
            UpdateKycRequestCalculationResult result = _updateKycRequestCalculator.Calculate(_serverParametersService.PlantId, original, modified);

            // When the calculator finds no changed field, the promise completes at once with
            // ServerResult.Success and no request is sent. Identical original and modified objects
            // therefore cost no round trip.
            return result.HasChanges
                ? _cIdMainConnectionManager.SendRequestAsPromise(result.Request)
                : Promise.WithResult(ServerResult.Success);
        }

        private void OnKycUpdated(ProtoCIDPellaroKycUpdateEvent updateEvent, string commandId)
        {
            // Events for other plant ids are dropped, so KycUpdated subscribers only receive data
            // for the configured plant.
            if (updateEvent.Data.PlantId != _serverParametersService.PlantId)
            {
                return;
            }

            KycUpdated?.Raise(updateEvent.Data);
        }

        private static GetObjectResult<ProtoCIDPellaroKyc> OnGetKycResponseReceived(PromiseResultWithResponse promiseResult)
        {
            // A failure yields (false, null, error). On success the response is cast to the
            // get-KYC response type, which throws InvalidCastException if a different type
            // arrives, and its Data is wrapped with no error.
            if (!promiseResult.Succeed)
            {
                return new GetObjectResult<ProtoCIDPellaroKyc>(false, null, promiseResult.Error);
            }

            ProtoCIDPellaroGetKycUserRes response = (ProtoCIDPellaroGetKycUserRes) promiseResult.Response;
            return new GetObjectResult<ProtoCIDPellaroKyc>(true, response.Data, null);
        }

        public override void Dispose()
        {
            base.Dispose();
            _kycUpdatedEventSubscription.Dispose();
        }
    }
}
