/*
 * Declares the full read-only view of a trading position, marked obsolete. On top of the
 * calculation view it adds quantity, channel, label and comment, open and close times, status,
 * protection levels and their settings, the symbol and the trading account.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Common.Domain.Trading.Protection;
using Core.Framework.Extension.Connection;
using Size = Common.Domain.Sizes.Size;

namespace Common.Domain.Trade.Calculations
{
    [Obsolete("Legacy of code sharing with cBroker, must be merged with IPosition")]
    public interface IPositionBase : IPositionForCalculation, IDomainObjectWithId, IId, IMarginInfo, IHasUtcLastUpdateTime
    {
        decimal Quantity { get; }

        string Channel { get; }
        string Label { get; }
        string Comment { get; }

        DateTime OpenTime { get; }
        /// <summary>
        /// Nullable, which leaves room for a position that has no close time yet.
        /// </summary>
        DateTime? CloseTime { get; }
        PositionStatus Status { get; }

        decimal? TakeProfit { get; }
        decimal? StopLoss { get; }
        ISymbol Symbol { get; }
        ITradingAccountInfo Trader { get; }
        bool IsSpreadBetting { get; }

        bool IsStopLossTrailing { get; }
        /// <summary>
        /// Nullable, so a stop loss may have no trigger method set.
        /// </summary>
        OrderTriggerMethod? StopLossTriggerMethod { get; }
        bool IsGuaranteedStopLoss { get; }
    }
}
