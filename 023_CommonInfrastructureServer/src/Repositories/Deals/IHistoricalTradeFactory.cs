/*
 * Builds a historical trade in one of two ways: from a position id plus closing deal details, or
 * from a light closing deal alone.
 */
using Common.Domain.Deals;
using Common.Domain.Trading.History;
using Common.Domain.Trading.Positions;

namespace Common.Infrastructure.Server.Repositories.Deals
{
    public interface IHistoricalTradeFactory
    {
        IHistoricalTrade CreateFromClosingDealDetails(long positionId, IClosingDealDetails closingDealDetails);

        IHistoricalTrade CreateFromDeal(IFrontendClosingLightDeal deal);
    }
}
