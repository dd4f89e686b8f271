/*
 * Declares a read-only view of a symbol's trading state. It carries a state value and an icon,
 * plus yes/no permissions for creating, modifying, cancelling, reversing and closing orders and
 * for protection changes.
 */
namespace Common.Domain.Symbols.SymbolStatus
{
    public interface ISymbolStatus
    {
        SymbolState SymbolState { get; }

        SymbolStatusIcon SymbolStatusIcon { get; }

        /// <summary>
        /// This is nullable, so consumers must handle the case where the market open state is
        /// unknown.
        /// </summary>
        bool? IsMarketOpen { get; }

        bool IsFullAccessTradingMode { get; }

        bool IsShortTradingEnabled { get; }

        bool IsGuaranteedStopLossAllowed { get; }

        bool IsAnyOrderCreationAllowed { get; }

        bool IsPendingOrderCancelAllowed { get; }

        bool IsPendingOrderModificationAllowed { get; }

        bool IsMarketOrderCreationAllowedForAnyDirections { get; }

        bool IsMarketOrderCloseAllowed { get; }

        bool IsAnyOrderModifyProtectionAllowed { get; }



        /// <summary>
        /// These per-side checks take a TradeSide, so the answer for buying can differ from the
        /// answer for selling.
        /// </summary>
        bool IsMarketOrderModificationAllowed(TradeSide tradeSide);

        bool IsMarketOrderReverseAllowed(TradeSide tradeSide);

        bool IsMarketOrderCreationAllowed(TradeSide tradeSide);


        bool IsPendingOrderCreationAllowed(TradeSide tradeSide);
    }
}
