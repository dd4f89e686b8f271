/*
 * Builds the forgot-password request for this CId flavor through the InitializeRequest override
 * that ForgotCIdPasswordServiceBase calls with a user name. The proto request is created with
 * Username set and is then passed to the broker-id initialization service. The request is returned
 * only after that step, so the base class receives a request that has already been through the
 * service.
 */
using Core.Connection.Protobuf.CId.Messages;
using Core.Container;
using Common.Domain.CId;
using Common.Infrastructure.Connection.Connections.CId;
using Mobile.Infrastructure.Connection;

namespace Mobile.Infrastructure.CId.ELRONEX
{
    public sealed class ElronexForgotCIdPasswordService : ForgotCIdPasswordServiceBase
    {
        private readonly IElronexRequestWithBrokerIdInitializationService _elronexRequestWithBrokerIdInitializationService;

        public ElronexForgotCIdPasswordService(
            IFactory<ICIdConnection> cidConnectionFactory,
            IHubConnectPromiseFactory hubConnectPromiseFactory,
            IElronexRequestWithBrokerIdInitializationService elronexRequestWithBrokerIdInitializationService) : base(cidConnectionFactory,
            hubConnectPromiseFactory)
        {
            _elronexRequestWithBrokerIdInitializationService = elronexRequestWithBrokerIdInitializationService;
        }

        /// <summary>
        /// The request is returned as object, and the base class works with whatever this override
        /// builds.
        /// </summary>
        protected override object InitializeRequest(string userName)
        {
            var request = new ProtoCHElronexForgotPellaroPasswordReq()
            {
                Username = userName
            };
            // Initialize runs after Username is set, so the service sees the request with the user
            // name already in place.
            _elronexRequestWithBrokerIdInitializationService.Initialize(request);
            return request;
        }
    }
}
