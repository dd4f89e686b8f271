namespace Core.Mapper {
  public interface IObjectStorageFactory {
    /// <summary>
    /// Every call gives a new, empty storage.
    /// </summary>
    IObjectStorage Create();
  }
}
