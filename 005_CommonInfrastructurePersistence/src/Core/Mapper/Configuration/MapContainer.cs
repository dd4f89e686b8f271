using System;
using System.Collections.Generic;
using System.Linq;

namespace Core.Mapper.Configuration {

  /// <summary>
  /// Holds the map modules of the application. Modules are created and their maps built once, on
  /// the first Build or ClassMaps call, from whichever thread comes first.
  /// </summary>
  public class MapContainer : IMapContainer {
    private readonly List<Func<MapModule>> _moduleFactories = new List<Func<MapModule>>();
    private readonly object _syncObject = new object();
    private IReadOnlyCollection<IClassMap> _classMaps;

    public void RegisterModule<TModule>() where TModule : MapModule, new() {
      lock (_syncObject) {
        // A module added after the maps were built would never be used.
        if (_classMaps != null) {
          throw new InvalidOperationException($"{typeof(TModule).Name} registered after the map container was built");
        }
        _moduleFactories.Add(() => new TModule());
      }
    }

    public void Build() {
      lock (_syncObject) {
        if (_classMaps == null) {
          _classMaps = _moduleFactories.SelectMany(createModule => createModule().CreateClassMaps()).ToArray();
        }
      }
    }

    public IReadOnlyCollection<IClassMap> ClassMaps {
      get {
        Build();
        return _classMaps;
      }
    }
  }
}
