using System;
using Core.Container.Creation;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.Lazy
{
    /// <summary>
    /// Serves Lazy of T: T is resolved through the captured context on first use of Value.
    /// </summary>
    public class LazyServiceFactory<T>: IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            return new Lazy<T>(() => resolutionContext.Resolve<T>());
        }
    }
}
