/*
 * Asks the server, over the CId main connection, to send an account confirmation email for the
 * current broker. The service's readiness comes from the main connection status provider passed to
 * the ReadyStatusWrapper base, so it follows the connection state.
 */
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Parameters;
using Common.Domain.Promises;
using Common.ViewModels.Account;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Account
{
    [Export(InstanceKind.Single, typeof(ISendEmailConfirmationRequestService))]
    public class SendEmailConfirmationRequestService : ReadyStatusWrapper, ISendEmailConfirmationRequestService
    {
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IServerParametersService _serverParametersService;


        public SendEmailConfirmationRequestService(ICIdMainConnectionManager cIdMainConnectionManager,
            ICIdMainConnectionStatusProvider cIdMainConnectionStatusProvider,
            IServerParametersService serverParametersService)
            : base(cIdMainConnectionStatusProvider)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _serverParametersService = serverParametersService;
        }

        /// <summary>
        /// Builds a fresh request on each call and returns the connection manager's promise, so the
        /// server result arrives through the promise and not when the method returns.
        /// </summary>
        public IPromise<ServerResult> SendEmailConfirmationRequest()
        {
            // The broker name is read from server parameters at call time, not cached in this
            // service.
            var request = new ProtoCIDSendConfirmationEmailReq
            {
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName
            };

            return _cIdMainConnectionManager.SendRequestAsPromise(request);
        }
    }
}
