/*
 * Returns the one object it was built with on every resolve and ignores the context, so no
 * creation or storage lookup happens.
 */
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource
{
    public class InstanceServiceSource: IServiceSource
    {
        private readonly object _instance;

        public InstanceServiceSource(object instance)
        {
            _instance = instance;
        }

        public object Resolve(IResolutionContext resolutionContext)
        {
            return _instance;
        }
    }
}
