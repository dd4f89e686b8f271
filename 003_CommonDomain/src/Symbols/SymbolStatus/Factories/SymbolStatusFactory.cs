/*
 * Maps a snapshot of symbol and account parameters to a single SymbolState, then wraps that state
 * together with the same parameters in a DerivedSymbolStatus. Each check returns at its first
 * match, so the order of the checks decides which reason wins when several apply. The market
 * session is consulted only in the close-only and default trading modes.
 */
using Common.Domain.Traders;
using Core.Container.Attributes;

namespace Common.Domain.Symbols.SymbolStatus.Factories
{
    /// <summary>
    /// Derives the symbol state in this order: a disabled symbol, a symbol without quotes, a
    /// limited risk account on a symbol without guaranteed stop loss, then the symbol's trading
    /// mode together with the trader's access rights, and last short selling and the market
    /// session.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ISymbolStatusFactory))]
    public class SymbolStatusFactory : ISymbolStatusFactory
    {
        public ISymbolStatus Create(ISymbolStatusParams symbolStatusParams)
        {
            // The status receives both the derived state and the original parameters.
            return new DerivedSymbolStatus(GetSymbolState(symbolStatusParams), symbolStatusParams);
        }

        private static SymbolState GetSymbolState(ISymbolStatusParams symbolStatusParams)
        {
            if (!symbolStatusParams.IsSymbolEnabled)
                return SymbolState.FullyDisabled;

            // A symbol without a quote subscription gets NotApplicable even when the account could
            // otherwise trade it.
            if (!symbolStatusParams.SymbolSubscribeForQuotes)
                return SymbolState.NotApplicable;

            // A limited risk account trades only with a guaranteed stop loss.
            if (symbolStatusParams.IsLimitedRiskAccount && !symbolStatusParams.IsSymbolGuaranteedStopLossAllowed)
                return SymbolState.DisabledForLr;

            // With IgnoreTraderAccessRights set, the account counts as full access, so none of the
            // account-based states below can occur.
            var accessRights = symbolStatusParams.IgnoreTraderAccessRights ? TraderAccessRights.FullAccess : symbolStatusParams.TraderAccessRights;
            // Three rights block everything, CloseOnly and Closing allow closing only, and any
            // other right counts as unrestricted here.
            var isDisabledForAccount = accessRights == TraderAccessRights.TradingDisabled
                                       || accessRights == TraderAccessRights.ReadOnly
                                       || accessRights == TraderAccessRights.LoginDisabled;
            var isCloseOnlyForAccount = accessRights == TraderAccessRights.CloseOnly
                                        || accessRights == TraderAccessRights.Closing;

            switch (symbolStatusParams.SymbolTradingMode)
            {
                // A fully disabled symbol wins over every account right.
                case TradingMode.FullyDisabled:
                    return SymbolState.FullyDisabled;

                // In this mode the market session is not consulted.
                case TradingMode.DisabledWithPendingOrderExecution:
                    if (isDisabledForAccount)
                        return SymbolState.FullyDisabledForAccount;
                    return isCloseOnlyForAccount
                        ? SymbolState.CloseOnlyForAccountAndDisabledWithPendingsExecution
                        : SymbolState.TradingDisabledWithPendingsExecution;

                // A close-only symbol ignores an account that is also close-only; only a disabled
                // account changes the result.
                case TradingMode.CloseOnly:
                case TradingMode.CloseModeOnly:
                    if (isDisabledForAccount)
                        return SymbolState.FullyDisabledForAccount;
                    return symbolStatusParams.IsMarketOpen ? SymbolState.CloseOnlyAndMarketOpen : SymbolState.CloseOnlyAndMarketClose;

                // Full-access and any other modes. With ReadOnly rights the result is
                // FullyDisabledForAccount. With Closing rights and the market open it is
                // CloseOnlyForAccountAndMarketOpen. With unrestricted rights, short selling off
                // and the market closed it is ShortTradingDisabledAndMarketClose.
                default:
                    if (isDisabledForAccount)
                        return SymbolState.FullyDisabledForAccount;
                    if (isCloseOnlyForAccount)
                        return symbolStatusParams.IsMarketOpen ? SymbolState.CloseOnlyForAccountAndMarketOpen : SymbolState.CloseOnlyForAccountAndMarketClose;
                    if (!symbolStatusParams.IsSymbolShortSellingEnabled)
                        return symbolStatusParams.IsMarketOpen ? SymbolState.ShortTradingDisabledAndMarketOpen : SymbolState.ShortTradingDisabledAndMarketClose;
                    return symbolStatusParams.IsMarketOpen ? SymbolState.TradingEnabledAndMarketOpen : SymbolState.TradingEnabledAndMarketClose;
            }
        }
    }
}
