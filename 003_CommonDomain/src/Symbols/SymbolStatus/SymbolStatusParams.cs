/*
 * Carries the eleven inputs a symbol status depends on: market state, access rights, account
 * flags, quote arrival and the symbol's own settings. Every property is settable, so a caller can
 * fill in a fresh snapshot and compare it with the previous one through IsSameAs.
 */
using Common.Domain.Traders;

namespace Common.Domain.Symbols.SymbolStatus
{
    /// <summary>
    /// A snapshot of the inputs of a symbol status, compared field by field to tell whether the
    /// status must be derived again.
    /// </summary>
    public sealed class SymbolStatusParams : ISymbolStatusParams
    {
        public bool IsMarketOpen { get; set; }
        public TraderAccessRights TraderAccessRights { get; set; }
        public bool IsLimitedRiskAccount { get; set; }
        public bool IgnoreTraderAccessRights { get; set; }
        public bool IsAskReceived { get; set; }
        public bool IsBidReceived { get; set; }
        public bool IsSymbolShortSellingEnabled { get; set; }
        public bool IsSymbolGuaranteedStopLossAllowed { get; set; }
        public TradingMode SymbolTradingMode { get; set; }
        public bool SymbolSubscribeForQuotes { get; set; }
        public bool IsSymbolEnabled { get; set; }

        /// <summary>
        /// Returns false for null, so a comparison against no earlier snapshot always counts as a
        /// change. Each field is compared with ==, and TraderAccessRights and TradingMode use
        /// whatever equality their types define. A property added to the class but not to this
        /// chain would not be noticed when it changes.
        /// </summary>
        public bool IsSameAs(SymbolStatusParams other)
        {
            return other != null
                   && IsMarketOpen == other.IsMarketOpen
                   && TraderAccessRights == other.TraderAccessRights
                   && IsLimitedRiskAccount == other.IsLimitedRiskAccount
                   && IgnoreTraderAccessRights == other.IgnoreTraderAccessRights
                   && IsAskReceived == other.IsAskReceived
                   && IsBidReceived == other.IsBidReceived
                   && IsSymbolShortSellingEnabled == other.IsSymbolShortSellingEnabled
                   && IsSymbolGuaranteedStopLossAllowed == other.IsSymbolGuaranteedStopLossAllowed
                   && SymbolTradingMode == other.SymbolTradingMode
                   && SymbolSubscribeForQuotes == other.SymbolSubscribeForQuotes
                   && IsSymbolEnabled == other.IsSymbolEnabled;
        }
    }
}
