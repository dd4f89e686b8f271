/*
 * Lets the container build on demand any type assignable to IRootMemento. For such a type it
 * returns a MementoServiceSource bound to that type and to the persistence service type parameter.
 * For every other type it reports no match with a null source.
 */
using System.Reflection;
using Common.Domain.Persistence;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ServiceSource;
using Core.Container.Registration.ServiceSource.Dynamic;

namespace Common.Infrastructure.Persistence {

  public class MementoRegistrationSource<TPersistenceService> : IDynamicRegistrationSource where TPersistenceService : IPersistenceService {
    public bool TryFindServiceSource(IDynamicRegistrationSearchContext searchContext, System.Type serviceType, out IServiceSource serviceSource) {
      if (typeof(IRootMemento).GetTypeInfo().IsAssignableFrom(serviceType.GetTypeInfo())) {
        serviceSource = new MementoServiceSource<TPersistenceService>(serviceType);
        return true;
      }
      serviceSource = null;
      return false;
    }
  }
}
