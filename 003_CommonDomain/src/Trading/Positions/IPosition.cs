/*
 * Live open position that combines base, calculation and margin data, a defer exchanger, its
 * symbol and derived figures. It takes updates from another position instance, from calculated
 * values and profits, from trailing stop prices and from used margin, and raises a separate event
 * for each kind of change.
 */
using System;
using Common.Domain.Equality;
using Common.Domain.Symbols;
using Common.Domain.Trade.Calculations;
using Common.Domain.Symbols.Exchangers.Defer;
using Common.Domain.Symbols.Trend;
using Core.Framework.Extension.Connection;

namespace Common.Domain.Trading.Positions
{
    public interface IPosition : IPositionBase, IPositionForCalculation, IDomainObjectWithId, IId, IMarginInfo, IHasUtcLastUpdateTime, INotifyUpdatedEvent, IDisposable
    {
        TrendDirection EstimatedClosePriceDirection { get; }
        ProfitSign GrossProfitSign { get; }
        ProfitSign NetProfitSign { get; }
        decimal? Pips { get; }
        IDeferExchanger DeferExchanger { get; }
        ISymbol Symbol { get; }

        event Action ProfitChanged;
        event Action<IPosition> Updated;
        event Action TrailingStopLossUpdated;
        event Action<IPosition> Recalculated;

        void UpdateCalculatedValues(IPositionCalculatedValues positionCalculatedValues, IPositionProfits profits);

        /// <summary>
        /// Returns flag values, so test a single field with HasFlag or a bitwise AND, since several
        /// fields can be set at once.
        /// </summary>
        PositionUpdatedFieldsEnum Update(IPosition position);
        void UpdateTrailingStopLoss(decimal stopPrice);
        void UpdateUsedMargin(decimal usedMargin);

        event Action SpotPriceChanged;
    }
}
