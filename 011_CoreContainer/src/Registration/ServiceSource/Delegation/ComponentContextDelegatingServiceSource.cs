/*
 * Serves a fixed service type by forwarding to a captured component context. It ignores the
 * resolution context passed to Resolve, so every call resolves through the context captured at
 * construction.
 */
using System;
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource.Delegation
{
    public class ComponentContextDelegatingServiceSource : IServiceSource
    {
        private readonly IComponentContext _innerComponentContext;
        private readonly Type _serviceType;

        public ComponentContextDelegatingServiceSource(IComponentContext innerComponentContext, Type serviceType)
        {
            _innerComponentContext = innerComponentContext;
            _serviceType = serviceType;
        }

        public object Resolve(IResolutionContext resolutionContext)
        {
            return _innerComponentContext.Resolve(_serviceType);
        }
    }
}
