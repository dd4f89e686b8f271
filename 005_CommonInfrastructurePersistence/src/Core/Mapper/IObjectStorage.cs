namespace Core.Mapper {

  /// <summary>
  /// Stored form of one mapped object: values addressed by their stored key. Reading a key that was
  /// never written gives null.
  /// </summary>
  public interface IObjectStorage {
    object this[string key] { get; set; }

    /// <summary>
    /// Tells a key stored with a null value apart from a key that was never written.
    /// </summary>
    bool ContainsKey(string key);
  }
}
