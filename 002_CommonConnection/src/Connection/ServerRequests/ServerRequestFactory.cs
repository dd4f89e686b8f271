/*
 * Makes server requests that share the injected error-code translator and maintenance event
 * source. A connected request listens on the final handler it is given; a disconnected one is made
 * without any handler.
 */
using Common.Connection.Handlers.Inbound;
using Common.Connection.Maintenance;
using Common.Domain.Connection;
using Core.Container.Attributes;

namespace Common.Connection.Connection.ServerRequests
{
    /// <summary>
    /// Registered as a single instance, so every manager that resolves it shares the same
    /// translator and event source.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IServerRequestFactory))]
    public class ServerRequestFactory : IServerRequestFactory
    {
        private readonly IProtoErrorCodeTranslator _protoErrorCodeTranslator;
        private readonly IMaintenanceErrorResponseEventSource _maintenanceErrorResponseEventSource;

        public ServerRequestFactory(IProtoErrorCodeTranslator protoErrorCodeTranslator,
            IMaintenanceErrorResponseEventSource maintenanceErrorResponseEventSource)
        {
            _protoErrorCodeTranslator = protoErrorCodeTranslator;
            _maintenanceErrorResponseEventSource = maintenanceErrorResponseEventSource;
        }

        /// <summary>
        /// The request listens on the handler from now on, so it must be made before the request
        /// is sent.
        /// </summary>
        public IServerRequest CreateServerRequest(string cmdId, IFinalInboundHandler finalHandler)
        {
            return new ServerRequest(cmdId, finalHandler, _protoErrorCodeTranslator, _maintenanceErrorResponseEventSource);
        }

        /// <summary>
        /// PipelineManager returns this in place of sending when it has no pipeline or its State is
        /// Disconnected.
        /// </summary>
        public IServerRequest CreateDisconnectedServerRequest()
        {
            return new DisconnectedSentRequest();
        }
    }
}
