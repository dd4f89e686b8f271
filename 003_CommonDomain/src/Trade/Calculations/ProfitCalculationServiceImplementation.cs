/*
 * Injectable profit service that mostly forwards to the static ProfitCalculationService. It adds
 * two calculations of its own: recovering an entry price from a realized gross profit, and
 * converting pips into profit in the quote asset, where overflow is caught and logged.
 */
using System;
using System.Collections.Generic;

using Common.Domain.Deals;
using Common.Domain.Sizes;
using Common.Domain.Symbols;

using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;

namespace Common.Domain.Trade.Calculations
{
    [Export(InstanceKind.Single, typeof(IProfitCalculationService))]
    public class ProfitCalculationServiceImplementation : IProfitCalculationService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("ProfitCalculationServiceImplementation");

        public IPositionProfits CalculateProfits(IPositionForCalculation position, decimal? estimatedClosePrice, int profitAssetDigits)
        {
            return ProfitCalculationService.CalculateProfits(position, estimatedClosePrice, profitAssetDigits);
        }

        public decimal CalculateNetProfit(IItemForCalculationProfit itemForCalculationProfit)
        {
            return ProfitCalculationService.CalculateNetProfit(itemForCalculationProfit);
        }

        public decimal CalculateRealizedProfitAndLoss(IEnumerable<IItemForCalculationProfit> items)
        {
            return ProfitCalculationService.CalculateRealizedProfitAndLoss(items);
        }

        public decimal? CalculateEntryPriceFromProfit(decimal grossProfit, decimal quoteToDepositConversionRate,
            decimal closedVolume,
            decimal? closePrice, TradeSide tradeSide)
        {
            // A zero volume or rate would divide by zero, so null is returned instead; a null
            // closePrice also gives null through lifted arithmetic.
            if (closedVolume == 0 || quoteToDepositConversionRate == 0)
            {
                return null;
            }

            // Reverses the volume-based gross profit formula, without rounding or a stake case;
            // for example, profit 450, rate 0.9 and volume 100000 give a difference of 0.005.
            var priceDifference = grossProfit / quoteToDepositConversionRate / closedVolume;

            // A buy gains when the close is above the entry, so entry = close - difference, and a
            // sell is the mirror; for example, a buy with close 1.1050 and difference 0.0050 gives
            // 1.1000.
            return tradeSide == TradeSide.Sell
                ? closePrice + priceDifference
                : closePrice - priceDifference;
        }

        public decimal? CalculateNetProfit(IPositionForCalculation position, bool includeClosingCommission, int profitAssetDigits)
        {
            return ProfitCalculationService.CalculateNetProfit(position, includeClosingCommission, profitAssetDigits);
        }

        public decimal CalculateGrossProfit(TradeSide tradeSide, decimal basePrice, Size size, decimal price,
            decimal quoteToDepositConversionRate, int profitAssetDigits, int pipPosition)
        {
            // basePrice is passed as the entry price and price as the estimated close, so the
            // order differs from this method's parameters.
            return ProfitCalculationService.CalculateGrossProfit(tradeSide, price, basePrice, size,
                quoteToDepositConversionRate,
                profitAssetDigits, pipPosition);
        }

        public decimal CalculateGrossProfit(decimal priceDifference, Size size, decimal toDepositConversionRate,
            int depositAssetDigits, int pipPosition)
        {
            // depositAssetDigits is used as the number of rounding digits.
            return ProfitCalculationService.CalculateGrossProfit(priceDifference, size,
                toDepositConversionRate, depositAssetDigits, pipPosition);
        }

        public decimal? CalculateProfitInQuoteAsset(ISymbol symbol, decimal volume, decimal pips)
        {
            decimal profitInQuoteAsset;
            try
            {
                // For example, 25 pips, pip size 0.0001 and volume 100000 give 250 in the quote
                // asset. Decimal multiplication throws OverflowException when the product exceeds
                // the decimal range.
                profitInQuoteAsset = pips * symbol.DigitsInfo.PipSize * volume;
            }
            catch (OverflowException)
            {
                // Inputs are logged before returning null, so an overflow can be traced.
                _logger.Warn($"OverflowException additional data. Pips: {pips}; Volume: {volume}; Symbol: {symbol.Name}; PipSize: {symbol.DigitsInfo.PipSize}");

                return null;
            }

            return profitInQuoteAsset;
        }
    }
}
