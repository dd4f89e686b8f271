/*
 * Exposes the container's component context through IComponentContextResolver, forwarding each
 * call unchanged to the context passed in at construction. The Resolve overload with two type
 * arguments is the only member that adds a step: it resolves a factory and builds the service from
 * the given argument.
 */
using System;
using Core.Container;

namespace Core.Framework.Extension.Application
{
    public class ComponentContextResolver : IComponentContextResolver
    {
        private readonly IComponentContext _componentContext;

        public ComponentContextResolver(IComponentContext componentContext)
        {
            _componentContext = componentContext;
        }

        public TService Resolve<TService>()
        {
            return _componentContext.Resolve<TService>();
        }

        public TService Resolve<TService>(Parameter parameter)
        {
            return _componentContext.Resolve<TService>(parameter);
        }

        public TService Resolve<TService>(params Parameter[] parameters)
        {
            return _componentContext.Resolve<TService>(parameters);
        }

        /// <summary>
        /// Resolves IFactory&lt;TParameter, TService&gt; from the context and calls Create with the
        /// argument. The service type therefore needs a registered factory rather than a direct
        /// registration.
        /// </summary>
        public TService Resolve<TParameter, TService>(TParameter parameter)
        {
            return _componentContext.Resolve<IFactory<TParameter, TService>>().Create(parameter);
        }

        public object Resolve(Type serviceType)
        {
            return _componentContext.Resolve(serviceType);
        }

        public TService Create<TService>()
        {
            return _componentContext.Create<TService>();
        }
    }
}
