/*
 * Gives every status the same read-only view, with setters left to subclasses. The aggregate order
 * permissions are built on top of the four abstract per-side checks.
 */
namespace Common.Domain.Symbols.SymbolStatus
{
    /// <summary>
    /// Base for symbol statuses: a subclass sets the state and flags it allows and answers the
    /// per-side questions; the "any" flags are worked out from those answers. Unset flags refuse.
    /// </summary>
    public abstract class SymbolStatusBase : ISymbolStatus
    {
        public SymbolState SymbolState { get; protected set; }

        public SymbolStatusIcon SymbolStatusIcon { get; protected set; }

        public bool? IsMarketOpen { get; protected set; }

        public bool IsFullAccessTradingMode { get; protected set; }

        public bool IsShortTradingEnabled { get; protected set; }

        public bool IsGuaranteedStopLossAllowed { get; protected set; }

        public bool IsPendingOrderCancelAllowed { get; protected set; }

        public bool IsPendingOrderModificationAllowed { get; protected set; }

        public bool IsMarketOrderCloseAllowed { get; protected set; }

        public bool IsAnyOrderModifyProtectionAllowed { get; protected set; }

        /// <summary>
        /// True if either side allows a market order: buy allowed and sell refused gives true.
        /// </summary>
        public bool IsMarketOrderCreationAllowedForAnyDirections =>
            IsMarketOrderCreationAllowed(TradeSide.Buy) || IsMarketOrderCreationAllowed(TradeSide.Sell);

        /// <summary>
        /// Short-circuits, so the pending checks run only when no market order is possible.
        /// </summary>
        public bool IsAnyOrderCreationAllowed =>
            IsMarketOrderCreationAllowedForAnyDirections
            || IsPendingOrderCreationAllowed(TradeSide.Buy)
            || IsPendingOrderCreationAllowed(TradeSide.Sell);

        public abstract bool IsMarketOrderModificationAllowed(TradeSide tradeSide);

        public abstract bool IsMarketOrderReverseAllowed(TradeSide tradeSide);

        public abstract bool IsMarketOrderCreationAllowed(TradeSide tradeSide);

        public abstract bool IsPendingOrderCreationAllowed(TradeSide tradeSide);

        /// <summary>
        /// Shows the concrete type name followed by the state, for example "SomeStatus:
        /// FullyDisabled".
        /// </summary>
        public override string ToString()
        {
            return $"{GetType().Name}: {SymbolState}";
        }
    }
}
