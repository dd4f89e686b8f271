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
            return new DerivedSymbolStatus(GetSymbolState(symbolStatusParams), symbolStatusParams);
        }

        private static SymbolState GetSymbolState(ISymbolStatusParams p)
        {
            if (!p.IsSymbolEnabled)
                return SymbolState.FullyDisabled;

            if (!p.SymbolSubscribeForQuotes)
                return SymbolState.NotApplicable;

            // A limited risk account trades only with a guaranteed stop loss.
            if (p.IsLimitedRiskAccount && !p.IsSymbolGuaranteedStopLossAllowed)
                return SymbolState.DisabledForLr;

            var accessRights = p.IgnoreTraderAccessRights ? TraderAccessRights.FullAccess : p.TraderAccessRights;
            var isDisabledForAccount = accessRights == TraderAccessRights.TradingDisabled
                                       || accessRights == TraderAccessRights.ReadOnly
                                       || accessRights == TraderAccessRights.LoginDisabled;
            var isCloseOnlyForAccount = accessRights == TraderAccessRights.CloseOnly
                                        || accessRights == TraderAccessRights.Closing;

            switch (p.SymbolTradingMode)
            {
                case TradingMode.FullyDisabled:
                    return SymbolState.FullyDisabled;

                case TradingMode.DisabledWithPendingOrderExecution:
                    if (isDisabledForAccount)
                        return SymbolState.FullyDisabledForAccount;
                    return isCloseOnlyForAccount
                        ? SymbolState.CloseOnlyForAccountAndDisabledWithPendingsExecution
                        : SymbolState.TradingDisabledWithPendingsExecution;

                case TradingMode.CloseOnly:
                case TradingMode.CloseModeOnly:
                    if (isDisabledForAccount)
                        return SymbolState.FullyDisabledForAccount;
                    return p.IsMarketOpen ? SymbolState.CloseOnlyAndMarketOpen : SymbolState.CloseOnlyAndMarketClose;

                default:
                    if (isDisabledForAccount)
                        return SymbolState.FullyDisabledForAccount;
                    if (isCloseOnlyForAccount)
                        return p.IsMarketOpen ? SymbolState.CloseOnlyForAccountAndMarketOpen : SymbolState.CloseOnlyForAccountAndMarketClose;
                    if (!p.IsSymbolShortSellingEnabled)
                        return p.IsMarketOpen ? SymbolState.ShortTradingDisabledAndMarketOpen : SymbolState.ShortTradingDisabledAndMarketClose;
                    return p.IsMarketOpen ? SymbolState.TradingEnabledAndMarketOpen : SymbolState.TradingEnabledAndMarketClose;
            }
        }
    }
}
