/*
 * Declares profit arithmetic for positions and closed items. It covers gross and net profit,
 * realized profit over many items, and profit in the quote asset. It also covers the reverse step
 * of recovering an entry price from a gross profit.
 */
using System.Collections.Generic;
using Common.Domain.Sizes;
using Common.Domain.Symbols;

namespace Common.Domain.Trade.Calculations
{
	public interface IProfitCalculationService
	{
	    IPositionProfits CalculateProfits(IPositionForCalculation position, decimal? estimatedClosePrice, int profitAssetDigits);
        decimal CalculateNetProfit(IItemForCalculationProfit itemForCalculationProfit);
        decimal CalculateRealizedProfitAndLoss(IEnumerable<IItemForCalculationProfit> items);
        /// <summary>
        /// The close price and the result are nullable, so the entry price may not be recoverable.
        /// </summary>
        decimal? CalculateEntryPriceFromProfit(decimal grossProfit, decimal quoteToDepositConversionRate, decimal closedVolume, decimal? closePrice, TradeSide tradeSide);
	    decimal? CalculateNetProfit(IPositionForCalculation position, bool includeClosingCommission, int profitAssetDigits);
        /// <summary>
        /// There are two gross profit overloads: one works from a side and two prices, the other
        /// from a price difference already computed.
        /// </summary>
        decimal CalculateGrossProfit(TradeSide tradeSide, decimal basePrice, Size size, decimal price, decimal quoteToDepositConversionRate, int profitAssetDigits, int pipPosition);
        decimal? CalculateProfitInQuoteAsset(ISymbol symbol, decimal volume, decimal pips);
        decimal CalculateGrossProfit(decimal priceDifference, Size size, decimal toDepositConversionRate, int depositAssetDigits, int pipPosition);
	}
}
