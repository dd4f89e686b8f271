/*
 * Levels of trading access for a symbol, from full access to fully disabled.
 */
namespace Common.Domain.Symbols
{
    public enum TradingMode
    {
        FullAccess,
        CloseOnly,
        DisabledWithPendingOrderExecution,
        FullyDisabled,
        CloseModeOnly
    }
}
