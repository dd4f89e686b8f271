namespace Core.Mapper.Configuration {

  /// <summary>
  /// One stored key of a class map.
  /// </summary>
  internal interface IPropertyMap<in T> {
    string Key { get; }
    void Store(T source, IObjectStorage storage, IClassMapper classMapper);

    /// <summary>
    /// Called only when the storage holds the key, so a missing key leaves the property as the
    /// object was constructed.
    /// </summary>
    void Restore(T target, IObjectStorage storage, IClassMapper classMapper);
  }
}
