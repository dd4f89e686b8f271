using System;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics
{
    /// <summary>
    /// One source for each open generic service type, the container's own (IFactory&lt;&gt;,
    /// Func&lt;&gt;, Lazy&lt;&gt;, IEnumerable&lt;&gt;) and the registered ones.
    /// </summary>
    public interface IAggregatedBuildInGenericsDynamicRegistrationSource : IDynamicRegistrationSource
    {
        void AddGenericTypeSource(Type serviceType, IDynamicRegistrationSource dynamicRegistrationSource);
    }
}
