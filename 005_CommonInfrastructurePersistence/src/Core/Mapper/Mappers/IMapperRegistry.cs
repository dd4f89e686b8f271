using Core.Mapper.Configuration;

namespace Core.Mapper.Mappers {
  public interface IMapperRegistry {
    /// <summary>
    /// Looks up the class map of exactly this type; base types are not searched.
    /// </summary>
    bool TryGetClassMap(System.Type type, out IClassMap classMap);
  }
}
