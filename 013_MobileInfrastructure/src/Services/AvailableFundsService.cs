/*
 * Fetches a trader's available funds from the copy communicator and turns the reply into a domain
 * object. GetAvailableFundsAsync builds the request from its three arguments, waits until the
 * communicator is ready, sends the request and translates the response. A failed request is logged
 * and produces null instead of an exception.
 */
using Common.Domain.Extensions;
using Common.Domain.Application.Ready;
using Common.Domain.Connection.Tasks;
using Core.Connection.Protobuf.JavaMirror.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Copy;
using Mobile.Domain.Copy.Followers;
using Mobile.Infrastructure.Translators;
using System;
using System.Threading.Tasks;
using Core.Connection.Protobuf.JavaMirror;
using Mobile.ViewModels.Services.Copy;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(IAvailableFundsService))]
    public class AvailableFundsService : IAvailableFundsService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("AvailableFundsService");

        private readonly ICopyAvailableFundsTranslator _copyAvailableFundsTranslator;
        private readonly ICopyCommunicator _copyCommunicator;

        public AvailableFundsService(ICopyCommunicator copyCommunicator,
            ICopyAvailableFundsTranslator copyAvailableFundsTranslator)
        {
            _copyCommunicator = copyCommunicator;
            _copyAvailableFundsTranslator = copyAvailableFundsTranslator;
        }

        public async Task<AvailableFundsInfo> GetAvailableFundsAsync(long traderLogin, string plantId, bool returnUnrealizedFeesForSubAccount, IPublicCancellationToken cancellationToken)
        {

            var request = new ProtoJMAvailableFundsReq
            {
                TraderLogin = traderLogin, PlantId = plantId, ReturnUnrealizedFeesForSubaccount = returnUnrealizedFeesForSubAccount
            };

            // The request is sent only after the communicator reports ready, and the same
            // cancellation token governs both the wait and the send.
            await _copyCommunicator.ReadyAsync(cancellationToken);

            RequestResult<ProtoJMAvailableFundsRes> promiseResult = await _copyCommunicator.SendRequestAsTask<ProtoJMAvailableFundsRes>(request, cancellationToken);

            // Callers must handle null: a failed result is logged at info level and mapped to null
            // rather than thrown.
            if (!promiseResult.Succeed)
            {
                _logger.Info($"{promiseResult.Error}");
                return null;
            }

            return _copyAvailableFundsTranslator.ToDomain(promiseResult.Response);
        }
    }
}
