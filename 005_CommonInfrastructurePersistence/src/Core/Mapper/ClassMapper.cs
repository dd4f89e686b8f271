/*
 * Sends storing and restoring of an object to the class map registered for its type. It passes
 * itself into each map so that nested mapped properties go back through the same mapper and
 * registry. Store creates a new storage for every call, including one for each nested object.
 */
using System;
using Core.Mapper.Configuration;
using Core.Mapper.Mappers;

namespace Core.Mapper {

  /// <summary>
  /// Stores objects into new storages from the object storage factory and restores them, each by
  /// the class map registered for its type.
  /// </summary>
  public class ClassMapper : IClassMapper {
    private readonly IMapperRegistry _mapperRegistry;
    private readonly IObjectStorageFactory _objectStorageFactory;

    public ClassMapper(IMapperRegistry mapperRegistry, IObjectStorageFactory objectStorageFactory) {
      _mapperRegistry = mapperRegistry;
      _objectStorageFactory = objectStorageFactory;
    }

    public bool CanMap(Type type) {
      return _mapperRegistry.TryGetClassMap(type, out _);
    }

    public IObjectStorage Store(object objectToStore) {
      if (objectToStore == null) {
        throw new ArgumentNullException(nameof(objectToStore));
      }
      var storage = _objectStorageFactory.Create();
      // The map is looked up by the object's runtime type, not its declared type, so a derived
      // object needs its own registered map.
      GetClassMap(objectToStore.GetType()).Store(objectToStore, storage, this);
      return storage;
    }

    public object Restore(Type type, IObjectStorage storage) {
      if (storage == null) {
        throw new ArgumentNullException(nameof(storage));
      }
      // Unlike Store, the map is picked by the type the caller gives, because a storage has no
      // object to read a type from.
      return GetClassMap(type).Restore(storage, this);
    }

    private IClassMap GetClassMap(Type type) {
      if (!_mapperRegistry.TryGetClassMap(type, out var classMap)) {
        throw new InvalidOperationException($"No class map is registered for {type}");
      }
      return classMap;
    }
  }
}
