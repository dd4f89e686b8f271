/*
 * Produces the memento for one fixed memento type. Each Resolve call fetches the persistence
 * service from the default component context and asks it for the memento of that type. This source
 * itself keeps no instance between calls.
 */
using Common.Domain.Persistence;
using Core.Container;
using Core.Container.Registration.ResolutionContext;
using Core.Container.Registration.ServiceSource;

namespace Common.Infrastructure.Persistence {

  public class MementoServiceSource<TPersistenceService> : IServiceSource where TPersistenceService : IPersistenceService {
    private readonly System.Type _mementoType;

    public MementoServiceSource(System.Type mementoType) {
      _mementoType = mementoType;
    }

    public object Resolve(IResolutionContext resolutionContextForDependencies) {
      var persistenceService = resolutionContextForDependencies.DefaultComponentContext.Resolve<TPersistenceService>();
      return persistenceService.GetMementoByType(_mementoType);
    }
  }
}
