/*
 * Readiness provider for loading domain objects of one type. It simply wraps the system ready
 * monitor.
 */
using Common.Domain;
using Common.Domain.Application.Ready;

namespace Common.Infrastructure.Connection.Ready
{
    public class DomainObjectsReadyToLoadProvider<TDomainObject> : ReadyStatusWrapper, IDomainObjectsReadyToLoadProvider<TDomainObject> 
        where TDomainObject : IDomainObjectWithId
    {
        public DomainObjectsReadyToLoadProvider(ISystemReadyMonitor systemReadyMonitor) : base(systemReadyMonitor) { }
    }
}
