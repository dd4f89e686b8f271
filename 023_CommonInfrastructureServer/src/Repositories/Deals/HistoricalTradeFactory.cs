/*
 * Builds historical trade records from two sources: closing deal details tied to a given position,
 * and frontend closing deals. Both paths pass their fields straight to the HistoricalTrade
 * constructor. The details path first turns the execution price into a quote using the symbol's
 * digits and computes pips through the injected pips calculation service. The deal path takes the
 * close price and pips exactly as the deal already holds them.
 */
using Common.Domain;
using Common.Domain.Deals;
using Common.Domain.Extensions;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading.History;
using Common.Domain.Trading.Positions;
using Core.Container.Attributes;
using Core.Framework.Extension.Connection;

namespace Common.Infrastructure.Server.Repositories.Deals
{
    [Export(InstanceKind.Single, typeof(IHistoricalTradeFactory))]
    public class HistoricalTradeFactory : IHistoricalTradeFactory
    {
        private readonly IPipsCalculationService _pipsCalculationService;

        public HistoricalTradeFactory(IPipsCalculationService pipsCalculationService)
        {
            _pipsCalculationService = pipsCalculationService;
        }

        public IHistoricalTrade CreateFromClosingDealDetails(long positionId, IClosingDealDetails dealDetails)
        {
            // The nullable quote produced here is both the close price of the trade and the input
            // to the pips calculation.
            var closePrice = dealDetails.ExecutionPrice.ToQuote(dealDetails.Symbol.DigitsInfo);
            var pipsOrNull = CalculatePips(closePrice, dealDetails.Symbol.DigitsInfo, dealDetails.TradeSide, dealDetails.EntryPrice);
            // All arguments are positional, so their order must follow the HistoricalTrade
            // constructor; swapping two values of the same type, such as commissions and swap,
            // would still compile.
            return new HistoricalTrade(dealDetails.DealId, dealDetails.DealCreateTime, dealDetails.EntryTime, dealDetails.ExecutionTime, dealDetails.TradeSide,
                dealDetails.Commissions, dealDetails.NetProfit, dealDetails.Balance, dealDetails.ClosedVolumeInUsd, dealDetails.Symbol, positionId, dealDetails.EntryPrice, closePrice, dealDetails.Label,
                dealDetails.Comment, dealDetails.Swap, dealDetails.GrossProfit, pipsOrNull, dealDetails.ClosedVolume, dealDetails.MinEquity, dealDetails.MaxEquity, dealDetails.FilledVolume,
                dealDetails.FilledVolumeInUsd, dealDetails.OrderId, dealDetails.Stake, dealDetails.DealStatus, dealDetails.PositionImpact, dealDetails.Channel, dealDetails.DealType,
                dealDetails.RequestedVolume, dealDetails.UnrealizedCommissions);
        }

        public IHistoricalTrade CreateFromDeal(IFrontendClosingLightDeal deal)
        {
            return new HistoricalTrade(deal.Id, deal.CreateTime, deal.PositionOpenTime, deal.ExecutionTime, deal.TradeSide, deal.Commissions, deal.NetProfit, deal.Balance, deal.ClosedUsdVolume, deal.Symbol,
                deal.PositionId, deal.EntryPrice, deal.ExecutionPrice, deal.Label, deal.Comment, deal.Swap, deal.GrossProfit, deal.Pips, deal.ClosedSize, deal.MinEquity, deal.MaxEquity, deal.FilledVolume,
                deal.FilledUsdVolume, deal.OrderId, deal.Stake, deal.DealStatus, deal.PositionImpact, deal.Channel, deal.DealType, deal.RequestedVolume, deal.UnrealizedCommission);
        }

        private decimal? CalculatePips(Quote? executionPrice, DigitsInfo digitsInfo, TradeSide tradeSide, decimal entryPrice)
        {
            // Without an execution price there are no pips, and the null goes into the trade
            // unchanged.
            if (executionPrice == null)
                return null;
            // Passes the decimal held inside the quote together with the trade side, the entry
            // price and the symbol's pip size.
            return _pipsCalculationService.CalculateProfitInPips(tradeSide, executionPrice.Value.Value, entryPrice, digitsInfo.PipSize);
        }
    }
}
