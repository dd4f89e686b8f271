/*
 * Routes requests for closed generic types to the source registered under their generic type
 * definition. For example, a request for IFactory<int, Foo> goes to the source stored under
 * IFactory<,>. Non-generic or unknown types are declined.
 */
using System;
using System.Collections.Generic;
using Core.Container.Build;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics
{
    public class AggregatedGenericsDynamicRegistrationSource : IAggregatedBuildInGenericsDynamicRegistrationSource
    {
        private readonly Dictionary<Type, IDynamicRegistrationSource> _genericRegistrationSources =
            new Dictionary<Type, IDynamicRegistrationSource>();

        public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, Type serviceType,
            out IServiceSource serviceSource)
        {
            if (serviceType.IsGenericType && _genericRegistrationSources.TryGetValue(
                    serviceType.GetGenericTypeDefinition(), out var registrationSource))
            {
                return registrationSource.TryFindServiceSource(searchContext, serviceType, out serviceSource);
            }

            serviceSource = null;
            return false;
        }

        public void AddGenericTypeSource(Type serviceType, IDynamicRegistrationSource dynamicRegistrationSource)
        {
            // Each generic definition can have only one source; a second registration for it
            // throws instead of replacing the first.
            if (_genericRegistrationSources.ContainsKey(serviceType))
            {
                throw new InvalidRegistrationException($"A dynamic source for generic type '{serviceType.Name}' already registered.");
            }
            // Keys must be open definitions, because lookups use GetGenericTypeDefinition of the
            // requested type.
            _genericRegistrationSources.Add(serviceType, dynamicRegistrationSource);
        }
    }
}
