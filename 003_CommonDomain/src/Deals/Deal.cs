/*
 * Concrete deal that adds the position open time to BaseDeal. Its constructor accepts only the
 * full ClosePositionDetails type rather than the light interface, so a closing Deal can take its
 * open time straight from those details.
 */
using System;
using System.Diagnostics;
using JetBrains.Annotations;
using Common.Domain.Account;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;

namespace Common.Domain.Deals {
    [DebuggerDisplay("DID{" + nameof(Id) + "}")]
    public class Deal : BaseDeal, IDeal {
        public Deal(long id, long? priceSnapshotId, long positionId, long orderId, decimal filledVolume, decimal requestedVolume,
            [NotNull] string label, [NotNull] string comment, [NotNull] string channel, [NotNull] ITradingAccountInfo account,
            [NotNull] ISymbol symbol, DealStatus dealStatus, TradeSide tradeSide, DealType dealType,
            DateTime executionTime, DateTime createTime, 
            [NotNull] IProfitCalculationService profitCalculationService, decimal? executionPrice,
            [CanBeNull] ClosePositionDetails closePositionDetails, decimal? balance, 
            decimal baseToUsdConversionRate, bool? isMirroringCommissionInner, decimal? stake, decimal lotSize, decimal? marginRate) 
                : base(id, priceSnapshotId, positionId, orderId, filledVolume, requestedVolume, label, comment, channel, account, symbol, dealStatus, tradeSide, dealType, executionTime, createTime, profitCalculationService, executionPrice, closePositionDetails, balance, baseToUsdConversionRate, isMirroringCommissionInner, stake, lotSize, marginRate) {
            // Null whenever no close details were passed, which is also the case BaseDeal treats
            // as opening or, for unfilled statuses, as having no impact; the base constructor has
            // finished by this point.
            PositionOpenTime = closePositionDetails?.PositionOpenTime;
        }
        public DateTime? PositionOpenTime { get; }
    }
}
