/*
 * Static profit arithmetic for open positions and closed items. For a position, it takes the
 * quote-to-deposit rate from the position, turns the signed price difference into gross profit,
 * and adds swap and commissions. Gross profit is rounded to profitAssetDigits, while net profit
 * sums unrounded terms. A missing rate or close price yields empty profits or null rather than an
 * exception. Stake-sized positions use a pip scale factor in place of the conversion rate.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Common.Domain.Deals;
using Common.Domain.Sizes;
using Common.Domain.Symbols;

using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Domain.Trade.Calculations
{
    public static class ProfitCalculationService
    {
        public static decimal CalculatePriceDifference(TradeSide tradeSide, decimal? estimatedClosePrice,
            decimal? entryPrice)
        {
            // A null price counts as 0: a buy with entry 1.2000 and close 1.2500 gives 0.0500,
            // while a null close would give -1.2000.
            return tradeSide == TradeSide.Buy
                ? (estimatedClosePrice ?? 0) - (entryPrice ?? 0)
                : (entryPrice ?? 0) - (estimatedClosePrice ?? 0);
        }

        public static IPositionProfits CalculateProfits(IPositionForCalculation position, decimal? estimatedClosePrice, int profitAssetDigits)
        {
            decimal? quoteToDepositConversionRate = position.GetQuoteToDepositConversionRate();
            // Both values are required; if either is missing, the result is a PositionProfits
            // whose three values are all null.
            if (quoteToDepositConversionRate == null || estimatedClosePrice == null)
            {
                return new PositionProfits();
            }

            var grossProfit = CalculateGrossProfit(position.TradeSide, estimatedClosePrice, position.EntryPrice,
                position.Size, quoteToDepositConversionRate.Value, profitAssetDigits, position.SymbolPipPosition);

            var commissions = position.Commissions.TotalCommission;
            var swap = position.Swap;

            // Net profit adds the commissions twice, counting a closing charge equal to the
            // recorded one, while the second variant adds them once. Swap and commissions are
            // added as they are, so their sign decides whether they reduce profit.
            var netProfit = CalculateNetProfit(grossProfit, swap, commissions * 2);
            var netProfitWithoutClosingCommissions = CalculateNetProfit(grossProfit, swap, commissions);

            return new PositionProfits(grossProfit, netProfit, netProfitWithoutClosingCommissions);
        }

        public static decimal CalculateGrossProfit(TradeSide tradeSide, decimal? estimatedClosePrice, decimal? entryPrice,
            Size size, decimal quoteToDepositConversionRate, int profitAssetDigits, int pipPosition)
        {
            var priceDifference = CalculatePriceDifference(tradeSide, estimatedClosePrice, entryPrice);
            return CalculateGrossProfit(priceDifference, size, quoteToDepositConversionRate, profitAssetDigits, pipPosition);
        }

        public static decimal CalculateGrossProfit(decimal priceDifference, Size size, decimal toDepositConversionRate, int profitAssetDigits, int pipPosition)
        {
            if (size.Kind == DomainSizeKind.Stake)
            {
                // Stake sizing ignores the conversion rate and scales the difference by
                // 10^pipPosition; for example, 0.0025 with pipPosition 4 and stake 10 gives 25 *
                // 10 = 250 before rounding.
                var pipConversionRate = (decimal)Math.Pow(10, pipPosition);
                return Math.Round(priceDifference * pipConversionRate * size.Stake, profitAssetDigits);
            }

            return CalculateGrossProfit(priceDifference, size.Volume, toDepositConversionRate, profitAssetDigits);
        }

        public static decimal CalculateGrossProfit(decimal priceDifference, decimal volume, decimal toDepositConversionRate, int profitAssetDigits)
        {
            // For example, difference 0.0050, volume 100000, rate 0.9 and 2 digits give 450.00;
            // midpoint values round to even.
            return Math.Round(priceDifference * volume * toDepositConversionRate, profitAssetDigits);
        }

        /// <summary>
        /// Returns null when the conversion rate or close price is unknown.
        /// </summary>
        public static decimal? CalculateNetProfit(IPositionForCalculation position, bool includeClosingCommission, int profitAssetDigits)
        {
            decimal? quoteToDepositConversionRate = position.GetQuoteToDepositConversionRate();
            // Unlike CalculateProfits, this takes the close price from the position itself.
            if (quoteToDepositConversionRate == null || position.EstimatedClosePrice == null)
            {
                return null;
            }

            var grossProfit = CalculateGrossProfit(position.TradeSide, position.EstimatedClosePrice, position.EntryPrice, position.Size,
                quoteToDepositConversionRate.Value, profitAssetDigits, position.SymbolPipPosition);

            var commissions = position.Commissions.TotalCommission;

            if (includeClosingCommission)
            {
                // Doubling counts a closing commission equal to the recorded total.
                commissions *= 2;
            }

            return CalculateNetProfit(grossProfit, position.Swap, commissions);
        }

        public static decimal CalculateNetProfit(decimal grossProfit, decimal swap, decimal commissions)
        {
            // No rounding is applied here, so the result keeps whatever precision the inputs have.
            return grossProfit + swap + commissions;
        }

        public static decimal CalculateNetProfit(IItemForCalculationProfit item)
        {
            return CalculateNetProfit(
                item.GrossProfit,
                item.Swap,
                item.Commissions.TotalCommission);
        }

        public static decimal CalculateRealizedProfitAndLoss(IEnumerable<IItemForCalculationProfit> items)
        {
            // Uses the same terms as CalculateNetProfit(item); an empty sequence gives 0.
            return items.Sum(deal => deal.GrossProfit + deal.Commissions.TotalCommission + deal.Swap);
        }
    }
}
