/*
 * Exports a single factory that returns a new DynamicVariantType as the object storage on each
 * call.
 */
using Core.Container.Attributes;
using Core.Mapper;

namespace Common.Infrastructure.Persistence {

  [Export(InstanceKind.Single, typeof(IObjectStorageFactory))]
  public class ObjectStorageFactory : IObjectStorageFactory
  {
    public IObjectStorage Create() {
      return new DynamicVariantType();
    }
  }
}
