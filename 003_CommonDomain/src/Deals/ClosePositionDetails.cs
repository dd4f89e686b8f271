/*
 * Value holder for the outcome of closing a position: several commission kinds, swap, gross
 * profit, closed size, entry price, conversion rates, pocket fields, equity figures, stop-loss
 * trigger method and position open time. All values come from the constructor and are read-only
 * afterwards. BaseDeal copies the commissions, closed size, entry price, gross profit, swap,
 * conversion rate and equity range from it, and Deal also reads PositionOpenTime.
 */
using System;
using Common.Domain.Sizes;
using Common.Domain.Trading.Protection;

namespace Common.Domain.Deals {
    public class ClosePositionDetails : ILightClosePositionDetails {
        /// <summary>
        /// Each parameter maps to the property of the same meaning with no validation or
        /// conversion, so nullable inputs such as pocket markup, equity and trigger method stay
        /// null when absent.
        /// </summary>
        public ClosePositionDetails(
            decimal commission, decimal swap, decimal grossProfit, 
            Size closedSize, decimal entryPrice,
            decimal quoteToDepositConversionRate, decimal? pocketMarkup, decimal? pocketCommission, decimal followerCommission, decimal partnerCommission, decimal depositToPartnerDepositRate,
            decimal? equity, decimal? minEquity, decimal? maxEquity, OrderTriggerMethod? stopLossTriggerMethod, DateTime positionOpenTime)
        {
            MaxEquity = maxEquity;
            StopLossTriggerMethod = stopLossTriggerMethod;
            PositionOpenTime = positionOpenTime;
            MinEquity = minEquity;
            Equity = equity;
            PartnerCommission = partnerCommission;
            DepositToPartnerDepositRate = depositToPartnerDepositRate;
            FollowerCommission = followerCommission;
            QuoteToDepositConversionRate = quoteToDepositConversionRate;
            PocketMarkup = pocketMarkup;
            PocketCommission = pocketCommission;
            Commission = commission;
            Swap = swap;
            GrossProfit = grossProfit;
            EntryPrice = entryPrice;
            ClosedSize = closedSize;
        }

        public decimal Commission { get; }
        public decimal FollowerCommission { get; }
        public decimal GrossProfit { get; }
        public decimal EntryPrice { get; }
        public decimal Swap { get; }
        public decimal QuoteToDepositConversionRate { get; }
        public decimal? PocketMarkup { get; }
        public decimal? PocketCommission { get; }
        public decimal PartnerCommission { get; }
        public decimal DepositToPartnerDepositRate { get; }
        public decimal? Equity { get; }
        public decimal? MinEquity { get; }
        public decimal? MaxEquity { get; }
        public OrderTriggerMethod? StopLossTriggerMethod { get; }
        public DateTime PositionOpenTime { get; }
        public Size ClosedSize { get; }
    }
}
