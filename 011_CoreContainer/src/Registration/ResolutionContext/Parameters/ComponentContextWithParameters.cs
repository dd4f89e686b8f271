/*
 * Decorates a component context so that supplied parameter values take precedence. Each lookup
 * first asks the parameters provider by exact type and falls back to the inner context only when
 * no value matches.
 */
using System;
using Core.Container.Creation;

namespace Core.Container.Registration.ResolutionContext.Parameters
{
    public class ComponentContextWithParameters : IComponentContext
    {
        private readonly IComponentContext _innerComponentContext;
        private readonly IParametersProvider _parametersProvider;

        public ComponentContextWithParameters(IComponentContext innerComponentContext, IParametersProvider parametersProvider)
        {
            _innerComponentContext = innerComponentContext;
            _parametersProvider = parametersProvider;
        }

        public object Resolve(Type serviceType)
        {
            var currentParameterExists = _parametersProvider.TryResolveParameter(serviceType, out var currentParameter);
            return currentParameterExists ? currentParameter : _innerComponentContext.Resolve(serviceType);
        }

        public object[] ResolveAll(Type serviceType)
        {
            // Parameters are not consulted here; all registered instances come from the inner
            // context.
            return _innerComponentContext.ResolveAll(serviceType);
        }

        public object Resolve(Type serviceType, IParametersProvider parametersProvider)
        {
            var currentParameterExists = _parametersProvider.TryResolveParameter(serviceType, out var currentParameter);
            // Both providers apply: this one's values win, and on a miss the extra provider is
            // passed on to the inner context.
            return currentParameterExists ? currentParameter : _innerComponentContext.Resolve(serviceType,parametersProvider);
        }

        public bool HasService(Type serviceType)
        {
            // A type counts as available if either a supplied parameter or the inner context can
            // satisfy it.
            return _parametersProvider.TryResolveParameter(serviceType, out var currentParameter) || _innerComponentContext.HasService(serviceType);
        }
    }
}
