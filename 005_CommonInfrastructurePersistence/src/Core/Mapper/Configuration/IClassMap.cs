namespace Core.Mapper.Configuration {

  /// <summary>
  /// The stored keys of one type: how its object is written into a storage and read back.
  /// </summary>
  public interface IClassMap {
    System.Type MappedType { get; }

    /// <summary>
    /// Nested objects, collections and dictionaries of objects go through the class mapper, so
    /// each is stored by its own class map.
    /// </summary>
    void Store(object source, IObjectStorage storage, IClassMapper classMapper);

    object Restore(IObjectStorage storage, IClassMapper classMapper);
  }
}
