/*
 * Registers the class mapper and the mapper registry with the container, each as a single shared
 * instance resolved through its interface.
 */
using Core.Container.Build;
using Core.Container.Modules;
using Core.Mapper;
using Core.Mapper.Mappers;

namespace Common.Infrastructure.Persistence {

  public class AssemblyModule : IAssemblyModule {
    public void RegisterServices(IContainerBuilder builder) {
      builder.RegisterSingleInstance<ClassMapper, IClassMapper>();
      builder.RegisterSingleInstance<MapperRegistry, IMapperRegistry>();
    }
  }

}
