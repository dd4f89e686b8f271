/*
 * Resolves through the context's instance storage under a fixed key; the storage decides whether
 * to reuse a stored instance or to call the factory.
 */
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Storage;

namespace Core.Container.Registration.ServiceSource
{
    public class KeyedInstanceServiceSource: IServiceSource
    {
        public readonly InstanceKey InstanceKey;
        private readonly IDependencyFactory _dependencyFactory;

         public KeyedInstanceServiceSource(InstanceKey instanceKey, IDependencyFactory dependencyFactory)
        {
            InstanceKey = instanceKey;
            _dependencyFactory = dependencyFactory;
        }

        public object Resolve(IResolutionContext resolutionContext)
        {
            // Nothing is cached in this class; every call asks the storage again.
            return resolutionContext.InstanceStorage.GetOrCreateInstance(resolutionContext, InstanceKey, _dependencyFactory);
        }
    }
}
