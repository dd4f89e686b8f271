/*
 * Provides the single shared connection used for Copy. It is a CIdConnection built with the same
 * pipeline, heartbeat, error translation, proxy diagnostics, allowance and proxy-list dependencies
 * as the base type. The only Copy-specific piece it supplies is a new CopyConnectionNameProvider,
 * created here rather than injected, which the base class receives as its name provider. The
 * heartbeat factory builds a heartbeat service for a given pipeline manager. The allowance service
 * is passed through Lazy, so it is resolved only when the base class first reads its value.
 */
using System;
using Common.Connection.Connection.PipelineManagement;
using Common.Connection.Connection.Services;
using Common.Connection.Connection.PipelineFactories;
using Common.Infrastructure.Connection.Connections;
using Common.Infrastructure.Connection.Connections.CId;
using Common.Infrastructure.Server.UProxy;
using Common.Domain.Hub.Configurations;
using Common.Domain.Connection.Diagnostic;
using Common.Connection.Connection.CId.Translators;
using Common.Domain.Promises;
using Mobile.Domain.Connection.Copy;
using Core.Container;
using Core.Container.Attributes;
using Common.Infrastructure.Connection.Connections.BestProxy;
using Common.Connection.Connection;

namespace Mobile.Infrastructure.Connection.Copy
{
    [Export(InstanceKind.Single, typeof(ICopyConnection))]
    public class CopyConnection : CIdConnection, ICopyConnection
    {
        public CopyConnection(IPipelineManagerFactory<IUProxyHubV1PipelineFactory, IPipelineManager> pipelineManagerFactory, IFactory<IPipelineManager, IHeartbeatService> heartbeatServiceFactory, IResponsePublisher responsePublisher,
                              IHubErrorTranslator errorTranslator, IProxyDiagnosticService proxyDiagnosticService, Lazy<IConnectionAllowanceService> connectionAllowanceService, ICIdConnectionConfiguration cidConnectionConfiguration,
                              IProxyListRepository hubProxyListRepository, IConnectionDiagnosticFakeEvents connectionDiagnosticFakeEvents, ICancellationTokenSourceFactory cancellationTokenFactory) :
            base(pipelineManagerFactory, heartbeatServiceFactory, responsePublisher, new CopyConnectionNameProvider(), errorTranslator, proxyDiagnosticService, connectionAllowanceService, cidConnectionConfiguration, hubProxyListRepository, connectionDiagnosticFakeEvents) { }
    }
}
