/*
 * Builds the frontend view of a closing deal. Every field is copied from the domain deal, the
 * offsets of the opening deals it closed are attached, and the injected profit and pips
 * calculation services are handed to each instance. No view is made when there are no offsets.
 */
using Common.Domain.Deals;
using Common.Domain.Trade.Calculations;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Translators
{
    [Export(InstanceKind.Single, typeof(IClosingDealToLightDealTranslator))]
    public class ClosingDealToLightDealTranslator : IClosingDealToLightDealTranslator
    {
        /// <summary>
        /// Neither service is called here. Both are passed into every FrontendClosingLightDeal this
        /// class creates, which then holds the same shared services.
        /// </summary>
        private readonly IPipsCalculationService _pipsCalculationService;
        private readonly IProfitCalculationService _profitCalculationService;

        public ClosingDealToLightDealTranslator(IProfitCalculationService profitCalculationService, IPipsCalculationService pipsCalculationService)
        {
            _profitCalculationService = profitCalculationService;
            _pipsCalculationService = pipsCalculationService;
        }

        public IFrontendClosingLightDeal ToClosingLightDeal(IDeal closingDeal, IClosingDealOffset[] openingDealOffsets)
        {
            // A closing deal with no opening-deal offsets, whether the array is null or empty,
            // gets no view. The method returns null, so callers must expect that.
            if (openingDealOffsets == null || openingDealOffsets.Length == 0)
            {
                return null;
            }

            return new FrontendClosingLightDeal(
                closingDeal.Id,
                closingDeal.DepthSnapshotId,
                closingDeal.PositionId,
                closingDeal.OrderId,
                closingDeal.FilledVolume,
                closingDeal.RequestedVolume,
                closingDeal.Label,
                closingDeal.Comment,
                closingDeal.Channel,
                closingDeal.Account,
                closingDeal.Symbol,
                closingDeal.DealStatus,
                closingDeal.TradeSide,
                closingDeal.DealType,
                closingDeal.ExecutionTime,
                closingDeal.CreateTime,
                _profitCalculationService,
                _pipsCalculationService,
                closingDeal.ExecutionPrice?.Value,
                closingDeal.ClosePositionDetails,
                closingDeal.Balance,
                closingDeal.BaseToUsdConversionRate,
                closingDeal.IsMirroringCommissionInner,
                closingDeal.Stake,
                closingDeal.LotSize,
                closingDeal.MarginRate,
                openingDealOffsets);
        }
    }
}
