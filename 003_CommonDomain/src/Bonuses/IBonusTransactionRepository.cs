/*
 * A frontend repository of IBonusTransaction items; it adds no members.
 */
using Common.Domain.Repositories;

namespace Common.Domain.Bonuses
{
    public interface IBonusTransactionRepository : IFrontendRepository<IBonusTransaction>
    {
    }
}
