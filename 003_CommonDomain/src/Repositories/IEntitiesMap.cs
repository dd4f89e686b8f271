/*
 * Two-way map between entities and ids, with a membership check in each direction.
 */
namespace Common.Domain.Repositories
{
    public interface IEntitiesMap<TEntity, TId>
    {
        bool Contains(TId id);

        TEntity Resolve(TId id);

        bool Contains(TEntity entity);

        TId Resolve(TEntity entity);
    }
}
