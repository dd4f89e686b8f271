/*
 * Range repository of introduced traders, with a trigger to request items and a promise-based
 * rebate update.
 */
using Common.Domain.Connection.Promises;
using Common.Domain.Promises;

namespace Common.Domain.Partner
{
    public interface IIntroducedTradersRepository : ICustomRangeRepository<IntroducedTrader>
    {
        void RequestItems();

        IPromise<ServerResult> UpdateRebate(IntroducedTrader trader, int newRebate);
    }
}
