using System.Collections.Generic;

namespace Core.Mapper.Configuration {
  public interface IMapContainer {
    /// <summary>
    /// Creates the class maps of every registered module; later calls do nothing.
    /// </summary>
    void Build();

    /// <summary>
    /// Builds first when Build was not called yet.
    /// </summary>
    IReadOnlyCollection<IClassMap> ClassMaps { get; }
  }
}
