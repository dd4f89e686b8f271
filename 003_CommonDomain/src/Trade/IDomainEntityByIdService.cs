/*
 * Declares an asynchronous fetch of one domain entity by its id.
 */
using Common.Domain.Promises;

namespace Common.Domain.Trade
{
    public interface IDomainEntityByIdService<TDomain>
    {
        IPromise<GetEntityResult<TDomain>> GetEntity(long entityId);
    }
}
