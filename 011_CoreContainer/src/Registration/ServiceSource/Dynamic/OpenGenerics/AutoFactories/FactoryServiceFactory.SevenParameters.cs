/*
 * Produces an IFactory object for TService that takes seven arguments. Each Create call wraps the
 * arguments in a parameters provider and resolves TService through the context captured when the
 * factory was made. Those arguments are thereby offered, matched by exact declared type, to that
 * resolution.
 */
using Core.Container.Creation;
using Core.Container.Registration.ResolutionContext.Parameters;

namespace Core.Container.Registration.ServiceSource.Dynamic.OpenGenerics.AutoFactories
{
    public class FactoryServiceFactory<TParameter1,TParameter2,TParameter3,TParameter4,TParameter5,TParameter6,TParameter7,TService> 
        : IDependencyFactory
    {
        public object Create(IComponentContext resolutionContext)
        {
            return new Factory(resolutionContext);
        }

        private class Factory
            : IFactory<TParameter1,TParameter2,TParameter3,TParameter4,TParameter5,TParameter6,TParameter7,TService>
        {
            private readonly IComponentContext _resolutionContext;

            public Factory(IComponentContext resolutionContext)
            {
                _resolutionContext = resolutionContext;
            }

            public TService Create(TParameter1 p1, TParameter2 p2, TParameter3 p3, TParameter4 p4, TParameter5 p5, TParameter6 p6, TParameter7 p7)
            {
                // Seven values go to ArrayParametersProvider, so when argument types are
                // duplicated the earliest argument is returned.
                var parametersProvider = ParametersProviderFactory.Create(p1,p2,p3,p4,p5,p6,p7);
                return _resolutionContext.Resolve<TService>(parametersProvider);
            }
        }
    }
}
