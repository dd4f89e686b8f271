namespace Common.Domain.Persistence
{
    /// <summary>
    /// A memento the persistence service hands out by its type, one per type.
    /// </summary>
    public interface IRootMemento : IStorableMemento
    {
    }
}
