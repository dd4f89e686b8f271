/*
 * Live client-side view of one order: identity, owner account, symbol, sizes, prices, protection,
 * timing and status. It can be updated from another order instance and exposes update and
 * recalculation notifications.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Equality;
using Common.Domain.Legacy;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trading.Protection;
using Core.Framework.Extension.Connection;

namespace Common.Domain.Trading.Orders
{
    public interface IOrder : IDomainObjectWithId, IId, IHasUtcLastUpdateTime, IUpdatable<IOrder>, INotifyUpdated
    {
        decimal? SpotPrice { get; }
        string TypeString { get; }
        decimal? Distance { get; }
        TradeCommand TradeCommand { get; }
        string Comment { get; }
        decimal? SlippageInPips { get; }
        bool IsPending { get; }
        ITradingAccountInfo Trader { get; }
        ISymbol SymbolModel { get; }
        OrderStatus Status { get; }
        string Label { get; }
        /// <summary>
        /// Submitted, current and executed sizes are separate values, so they can differ, for
        /// example after a partial fill.
        /// </summary>
        Size SubmittedSize { get; }
        Size CurrentSize { get; }
        Size ExecutedSize { get; }
        decimal EntryPrice { get; }
        TradeSide TradeSide { get; }
        decimal? ExecutionPrice { get; }
        DateTime OpenTime { get; }
        DateTime? CloseTime { get; }
        string Channel { get; }
        OrderTimeInForce TimeInForce { get; }
        string ClientOrderId { get; }
        string ClientToken { get; }
        OrderType OrderType { get; }
        DateTime? ExpireDate { get; }
        /// <summary>
        /// Protection appears both as pip distances and as absolute prices. All four values are
        /// nullable, so either form may be absent.
        /// </summary>
        decimal? StopLossInPips { get; }
        decimal? TakeProfitInPips { get; }
        decimal? TakeProfit { get; }
        decimal? StopLoss { get; }
        ProtectionMode? ProtectionPriceMode { get; }
        bool IsStopLossTrailing { get; }
        /// <summary>
        /// Nullable, so an order need not be linked to a position.
        /// </summary>
        long? PositionId { get; }
        string SymbolName { get; }
        OrderTriggerMethod? StopTriggerMethod { get; }
        OrderTriggerMethod? StopLossTriggerMethod { get; }
        bool IsGuaranteedStopLoss { get; }
        bool IsClosingOrder { get; }
        /// <summary>
        /// Recalculated is separate from the update notification inherited from INotifyUpdated;
        /// subscribe to whichever change you track.
        /// </summary>
        event Action Recalculated;
        void RecalculateValues();
    }
}
