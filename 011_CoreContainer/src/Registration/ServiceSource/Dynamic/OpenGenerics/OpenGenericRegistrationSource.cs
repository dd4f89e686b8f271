/*
 * Serves closed versions of an open generic implementation. The implementation is closed over the
 * requested service's type arguments, built by reflection, and given one cached instance key per
 * closed type.
 */
using System;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics
{
    public class OpenGenericRegistrationSource : IDynamicRegistrationSource
    {
        private readonly Type _implementorOpenGenericType;
        private readonly OpenGenericsInstanceKeyStorage _openGenericsInstanceKeyStorage;

        public OpenGenericRegistrationSource(Type implementorOpenGenericType, InstanceKind instanceKind, Owned owned)
        {
            _implementorOpenGenericType = implementorOpenGenericType;
            _openGenericsInstanceKeyStorage = new OpenGenericsInstanceKeyStorage(instanceKind, owned);
        }

        public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType, out IServiceSource serviceSource)
        {
            if (serviceType.IsGenericType)
            {
                // For example, an implementation Repo<> asked for IRepo<User> becomes Repo<User>;
                // service and implementation must take the same type arguments in the same order.
                var type = _implementorOpenGenericType.MakeGenericType(serviceType.GetGenericArguments());
                var dependencyFactory = new ReflectionDependencyFactory(type);
                // The same closed type always maps to the same storage key, even though a new
                // reflection factory is made on each lookup.
                var instanceKey = _openGenericsInstanceKeyStorage.GetOrCreateInstanceKey(type);
                serviceSource = new KeyedInstanceServiceSource(instanceKey, dependencyFactory);
                return true;
            }

            serviceSource = null;
            return false;
        }
    }
}
