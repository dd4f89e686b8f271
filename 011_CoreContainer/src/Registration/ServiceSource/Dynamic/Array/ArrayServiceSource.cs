/*
 * Resolves an array service by returning ResolveAll<T> from the resolution context's default
 * component context.
 */
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext;

namespace Core.Container.Registration.ServiceSource.Dynamic.Array
{
    public class ArrayServiceSource<T> : IServiceSource
    {
        public object Resolve(IResolutionContext resolutionContext)
        {
            return resolutionContext.DefaultComponentContext.ResolveAll<T>();
        }
    }
}
