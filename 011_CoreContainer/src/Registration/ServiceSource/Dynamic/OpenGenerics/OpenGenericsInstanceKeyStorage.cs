/*
 * Hands out one instance key per closed type; all of them share the instance kind and ownership
 * given at construction.
 */
using System;
using System.Collections.Concurrent;
using Core.Container.Attributes;
using Core.Container.Build;
using Core.Container.Storage;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics
{
    public class OpenGenericsInstanceKeyStorage
    {
        private readonly InstanceKind _instanceKind;
        private readonly Owned _owned;

        private readonly ConcurrentDictionary<Type, InstanceKey> _instanceKeys =
            new ConcurrentDictionary<Type, InstanceKey>();

        public OpenGenericsInstanceKeyStorage(InstanceKind instanceKind, Owned owned)
        {
            _instanceKind = instanceKind;
            _owned = owned;
        }

        public InstanceKey GetOrCreateInstanceKey(Type serviceType)
        {
            // Under contention GetOrAdd may run the factory more than once, but only one key is
            // stored and every caller receives that stored key.
            return _instanceKeys.GetOrAdd(serviceType,
                (type) => InstanceKey.CreateRuntimeKey(_instanceKind, _owned, serviceType, null));
        }
    }
}
