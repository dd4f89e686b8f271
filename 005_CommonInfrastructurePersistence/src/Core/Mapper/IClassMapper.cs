namespace Core.Mapper {
  public interface IClassMapper {
    /// <summary>
    /// True when a class map is registered for exactly this type.
    /// </summary>
    bool CanMap(System.Type type);

    /// <summary>
    /// Writes the mapped keys of the object, found by its runtime type, into a new storage.
    /// </summary>
    IObjectStorage Store(object objectToStore);

    /// <summary>
    /// Creates an object of the given type and fills it from the storage; keys missing from the
    /// storage keep the values the object is constructed with.
    /// </summary>
    object Restore(System.Type type, IObjectStorage storage);
  }
}
