/*
 * States of a symbol that combine its trading access with whether the market is open or closed,
 * plus account-level variants.
 */
namespace Common.Domain.Symbols
{
    public enum SymbolState
    {
        Unknown,
        Absent,
        NotApplicable,
        TradingEnabledAndMarketOpen,
        TradingEnabledAndMarketClose,
        FullyDisabled,
        TradingDisabledWithPendingsExecution,
        CloseOnlyAndMarketOpen,
        CloseOnlyAndMarketClose,
        ShortTradingDisabledAndMarketOpen,
        ShortTradingDisabledAndMarketClose,
        DisabledForLr,
        /// <summary>
        /// The explicit value skips 12, so this member and the three after it are 13 to 16;
        /// renumbering would change all of them.
        /// </summary>
        FullyDisabledForAccount = 13,
        CloseOnlyForAccountAndMarketOpen,
        CloseOnlyForAccountAndMarketClose,
        CloseOnlyForAccountAndDisabledWithPendingsExecution
    }
}
