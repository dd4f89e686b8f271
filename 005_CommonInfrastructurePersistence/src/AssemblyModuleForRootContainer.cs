/*
 * Registers the file storage with the root container as one shared instance resolved through its
 * interface.
 */
using Core.Container.Build;
using Core.Container.Modules;

namespace Common.Infrastructure.Persistence {

  public class AssemblyModuleForRootContainer : IAssemblyModule {
    public void RegisterServices(IContainerBuilder builder) {
      builder.RegisterSingleInstance<FileStorage, IFileStorage>();
    }
  }

}
