/*
 * Answers a request for a sequence of T by handing back whatever ResolveAll<T> returns from the
 * given context.
 */
using Core.Container.Creation;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.Enumerable
{
    public class EnumerableServiceFactory<T>: IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            return resolutionContext.ResolveAll<T>();
        }
    }
}
