using System;
using System.Collections.Generic;
using Core.Mapper.Configuration;

namespace Core.Mapper.Mappers {

  /// <summary>
  /// Indexes the class maps of the map container by mapped type, on first use. Two maps for one
  /// type are a configuration error and fail the first lookup.
  /// </summary>
  public class MapperRegistry : IMapperRegistry {
    private readonly Lazy<Dictionary<Type, IClassMap>> _classMapsByType;

    public MapperRegistry(IMapContainer mapContainer) {
      _classMapsByType = new Lazy<Dictionary<Type, IClassMap>>(() => IndexByType(mapContainer.ClassMaps));
    }

    public bool TryGetClassMap(Type type, out IClassMap classMap) {
      return _classMapsByType.Value.TryGetValue(type, out classMap);
    }

    private static Dictionary<Type, IClassMap> IndexByType(IEnumerable<IClassMap> classMaps) {
      var classMapsByType = new Dictionary<Type, IClassMap>();
      foreach (var classMap in classMaps) {
        if (classMapsByType.TryGetValue(classMap.MappedType, out var registered)) {
          throw new InvalidOperationException($"{classMap.GetType().Name} and {registered.GetType().Name} both map {classMap.MappedType}");
        }
        classMapsByType.Add(classMap.MappedType, classMap);
      }
      return classMapsByType;
    }
  }
}
