/*
 * Marks an entity that can report whether it has been deleted.
 */
namespace Common.Domain
{
public interface IDeletable
{
    bool IsDeleted { get; }
}
}
