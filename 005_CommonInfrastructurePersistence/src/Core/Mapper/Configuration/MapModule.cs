using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Mapper.Configuration {

  /// <summary>
  /// A group of class maps; each is registered as a factory and only created when the map
  /// container is built.
  /// </summary>
  public abstract class MapModule {
    private readonly List<Func<IClassMap>> _classMapFactories = new List<Func<IClassMap>>();

    protected void Register<T>(Func<ClassMap<T>> classMapFactory) where T : new() {
      _classMapFactories.Add(classMapFactory);
    }

    internal IReadOnlyList<IClassMap> CreateClassMaps() {
      return _classMapFactories.Select(factory => factory()).ToArray();
    }
  }
}
