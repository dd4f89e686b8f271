/*
 * Combines a closing deal with its array of opening-deal offsets into one frontend closing light
 * deal.
 */
using Common.Domain.Deals;

namespace Common.Infrastructure.Server.Translators;

public interface IClosingDealToLightDealTranslator
{
    IFrontendClosingLightDeal ToClosingLightDeal(IDeal closingDeal, IClosingDealOffset[] openingDealOffsets);
}
