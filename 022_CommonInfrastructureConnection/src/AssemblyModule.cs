/*
 * Registers the container services that this assembly wires up by hand. One open-generic readiness
 * provider is registered once per domain object type. The proxy-list troubleshooting provider is
 * exposed as a single instance of the troubleshooting state provider.
 */
using Common.Container.Helpers.Attributes;
using Common.Infrastructure.Connection.Connections.BestProxy.Troubleshooting;
using Common.Infrastructure.Connection.Ready;
using Common.Domain.Application;
using Common.Domain.Application.Ready.Futures;
using Common.Domain.Application.Ready;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Modules;
using Core.Container.Templates;

namespace Common.Infrastructure.Connection
{
    public class AssemblyModule : IAssemblyModule
    {
        public void RegisterServices(IContainerBuilder builder)
        {
            // Open-generic registration: each closed IDomainObjectsReadyToLoadProvider<T> resolves
            // to its own single DomainObjectsReadyToLoadProvider<T>.
            builder.RegisterSingleInstanceGeneric(typeof(DomainObjectsReadyToLoadProvider<>))
                .As(typeof(IDomainObjectsReadyToLoadProvider<>));

            builder.RegisterSingleInstance<ProxyListRepositoryTroubleshootingProvider, ITroubleshootingServiceStateProvider>();
        }
    }
}
