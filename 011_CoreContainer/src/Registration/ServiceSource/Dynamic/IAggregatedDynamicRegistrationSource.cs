using System;

namespace Core.Container.Registration.ServiceSource.Dynamic
{
    /// <summary>
    /// The dynamic sources of a container, shared by all its lifetime scopes.
    /// </summary>
    public interface IAggregatedDynamicRegistrationSource : IDynamicRegistrationSource
    {
        void AddDynamicRegistrationSource(IDynamicRegistrationSource dynamicRegistrationSource);

        /// <summary>
        /// Serves the open generic service type (such as IRepo&lt;&gt;) through the given source.
        /// </summary>
        void AddOpenGenericRegistrationSource(Type serviceType, IDynamicRegistrationSource openGenericRegistrationSource);
    }
}
