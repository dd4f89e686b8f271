/*
 * Lighter close-details record without pocket fields, equity, the partner deposit rate or the
 * stop-loss trigger method. All values come from the constructor except ClosedSize, which also has
 * a public setter.
 */
using System;
using Common.Domain.Sizes;

namespace Common.Domain.Deals {
    public class LightClosePositionDetails : ILightClosePositionDetails {
        public LightClosePositionDetails(decimal commission, decimal swap, decimal grossProfit, Size closedSize, decimal offsettingRate,
            decimal quoteToDepositConversionRate, 
            decimal followerCommission, decimal partnerCommission, decimal? minEquity, decimal? maxEquity, DateTime positionOpenTime) {
            MaxEquity = maxEquity;
            PositionOpenTime = positionOpenTime;
            MinEquity = minEquity;
            PartnerCommission = partnerCommission;
            FollowerCommission = followerCommission;
            QuoteToDepositConversionRate = quoteToDepositConversionRate;
            Commission = commission;
            Swap = swap;
            GrossProfit = grossProfit;
            // The offsetting rate passed in is exposed as EntryPrice.
            EntryPrice = offsettingRate;
            ClosedSize = closedSize;
        }

        public decimal Commission { get; }
        public decimal FollowerCommission { get; }
        public decimal GrossProfit { get; }
        public decimal EntryPrice { get; }
        public decimal Swap { get; }
        public decimal QuoteToDepositConversionRate { get; }
        public decimal PartnerCommission { get; }
        public decimal? MinEquity { get; }
        public decimal? MaxEquity { get; }


        public DateTime PositionOpenTime { get; }
        /// <summary>
        /// BaseDeal copies this value when a deal is built, so changing it afterwards does not
        /// alter that deal's ClosedSize or closed volumes.
        /// </summary>
        public Size ClosedSize { get; set; }
    }
}
