/*
 * Closing deal for display that, beyond BaseDeal, keeps the offsets linking it to the deals it
 * closed, takes the position open time from the earliest of them, and precomputes the result in
 * pips. The constructor runs the base, stores the offsets, picks the first offset, then computes
 * pips from the execution price, entry price and the symbol's pip size.
 */
using System;
using System.Linq;
using JetBrains.Annotations;
using Common.Domain.Account;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;

namespace Common.Domain.Deals {
    public class FrontendClosingLightDeal : BaseDeal, IFrontendClosingLightDeal {
        private IClosingDealOffset _firstOffset;

        public FrontendClosingLightDeal(long id, [CanBeNull] long? priceSnapshotId, long positionId, long orderId, decimal filledVolume, decimal requestedVolume,
            [NotNull] string label, [NotNull] string comment, [NotNull] string channel, [NotNull] ITradingAccountInfo account,
            [NotNull] ISymbol symbol, DealStatus dealStatus, TradeSide tradeSide, DealType dealType,
            DateTime executionTime, DateTime createTime, [NotNull] IProfitCalculationService profitCalculationService,
            [NotNull] IPipsCalculationService pipsCalculationService, [CanBeNull] decimal? executionPrice,
            [CanBeNull] ILightClosePositionDetails closePositionDetails, [CanBeNull] decimal? balance,
            decimal baseToUsdConversionRate, bool? isMirroringCommissionInner, decimal? stake, decimal lotSize, decimal? marginRate,
            [NotNull] IClosingDealOffset[] dealOffsets) : base(id, priceSnapshotId, positionId, orderId, filledVolume, requestedVolume, label, comment, channel, account,
            symbol, dealStatus, tradeSide, dealType, executionTime, createTime, profitCalculationService, executionPrice, closePositionDetails, balance, baseToUsdConversionRate,
            isMirroringCommissionInner, stake, lotSize, marginRate) {
            Offsets = dealOffsets;
            // Must run before PositionOpenTime is read; an empty offsets array makes First throw
            // InvalidOperationException here.
            CalculateFirstOffset();
            Pips = CalculatePips(pipsCalculationService);
        }


        public DateTime PositionOpenTime => _firstOffset.ExecutionTime;
        public decimal? Pips { get; }
        public IClosingDealOffset[] Offsets { get; }


        private decimal? CalculatePips([NotNull] IPipsCalculationService pipsCalculationService) {
            if (ExecutionPrice == null) {
                return null;
            }

            // Pips are null when either price is missing, and EntryPrice is set only when close
            // details were given; the deal's own trade side is passed to the service.
            return EntryPrice == null ? (decimal?) null : pipsCalculationService.CalculateProfitInPips(TradeSide,
                ExecutionPrice.Value.Value, EntryPrice.Value, Symbol.DigitsInfo.PipSize);
        }

        private void CalculateFirstOffset() {
            // A single offset is used directly; otherwise the earliest by execution time wins, and
            // since OrderBy is stable, ties keep array order. Example: offsets at 10:05 and 09:30
            // give 09:30.
            _firstOffset = Offsets.Length == 1 ? Offsets[0] : Offsets.OrderBy(offset => offset.ExecutionTime).First();
        }
    }
}
