/*
 * Serves a closed generic service by closing a generic dependency factory type over the requested
 * type's arguments, creating that factory by reflection and wrapping it in a keyed service source.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Storage;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics
{
    public class BuiltInOpenGenericRegistrationSource : IDynamicRegistrationSource
    {
        public Type ServiceType { get; }
        private readonly Type _dependencyFactoryType;
        private readonly InstanceKey _instanceKey;

        public BuiltInOpenGenericRegistrationSource(Type serviceType, Type dependencyFactoryType, InstanceKind instanceKind, Owned owned)
        {
            ServiceType = serviceType;
            _dependencyFactoryType = dependencyFactoryType;
            // One key, built from the open service type, is reused for every closed type this
            // source serves.
            _instanceKey = InstanceKey.CreateRuntimeKey(instanceKind, owned, serviceType, null);
        }

        public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType, out IServiceSource serviceSource)
        {
            if (serviceType.IsGenericType)
            {
                
                // For example, arguments (int, Foo) applied to FactoryServiceFactory<,> give
                // FactoryServiceFactory<int, Foo>; if the argument count does not match,
                // MakeGenericType throws.
                var constuctedType = _dependencyFactoryType.MakeGenericType(serviceType.GetGenericArguments());
                // The closed factory type needs a public parameterless constructor, and a new
                // factory instance is made on every lookup.
                var instance = (IDependencyFactory)Activator.CreateInstance(constuctedType);
                 serviceSource = new KeyedInstanceServiceSource(_instanceKey, instance);
                return true;
            }

            serviceSource = null;
            return false;
        }
    }
}
