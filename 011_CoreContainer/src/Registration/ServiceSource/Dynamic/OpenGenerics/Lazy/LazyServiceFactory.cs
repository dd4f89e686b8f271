using System;
using Core.Container.Creation;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.Lazy
{
    /// <summary>
    /// Generic factory declared for lazy services; its body holds no members here.
    /// </summary>
    public class LazyServiceFactory<T>: IDependencyFactory
    {
    }
}
