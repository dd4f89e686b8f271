/*
 * Creates BestProxySequence instances that share the one injected filter service; the Export
 * attribute registers the factory as a single instance. Each sequence keeps a reference to the
 * array passed to Create, so later enumerations see any changes made to that array.
 */
using System.Collections.Generic;
using Common.Domain.Connection;
using Common.Infrastructure.Connection.Connections.Server;
using Core.Container.Attributes;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Iterator
{
    [Export(InstanceKind.Single, typeof(IBestProxySequenceFactory))]
    public class BestProxySequenceFactory : IBestProxySequenceFactory
    {
        private readonly IProxyListFilterService _filterService;

        public BestProxySequenceFactory(IProxyListFilterService filterService)
        {
            _filterService = filterService;
        }

        public IEnumerable<ProxyInfo> Create(ProxyInfo[] proxyInfos)
        {
            return new BestProxySequence(_filterService, proxyInfos);
        }
    }
}
