namespace Common.Domain.Persistence
{
    /// <summary>
    /// A memento that is written to and read back from the storage.
    /// </summary>
    public interface IStorableMemento
    {
    }
}
