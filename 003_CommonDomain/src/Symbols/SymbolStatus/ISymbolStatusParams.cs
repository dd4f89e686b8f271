/*
 * Declares the inputs from which a symbol status is built. These are market openness, whether bid
 * and ask quotes have arrived, the trader's access rights and account kind, and the symbol's own
 * trading, quote and enablement settings.
 */
using Common.Domain.Traders;

namespace Common.Domain.Symbols.SymbolStatus
{
    public interface ISymbolStatusParams
    {
        bool IsMarketOpen { get; }
        TraderAccessRights TraderAccessRights { get; }
        bool IsLimitedRiskAccount { get; }
        bool IgnoreTraderAccessRights { get; }
        bool IsAskReceived { get; }
        bool IsBidReceived { get; }
        bool IsSymbolShortSellingEnabled { get; }
        bool IsSymbolGuaranteedStopLossAllowed { get; }
        TradingMode SymbolTradingMode { get; }
        bool SymbolSubscribeForQuotes { get; }
        bool IsSymbolEnabled { get; }
    }
}
