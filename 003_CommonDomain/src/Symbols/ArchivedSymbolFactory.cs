using System;

namespace Common.Domain.Symbols
{
    /// <summary>
    /// Builds the model of a symbol that is no longer traded, so that history can still name it.
    /// Such a symbol has no class, category, assets or trading sessions, is disabled, and takes no
    /// quotes.
    /// </summary>
    public static class ArchivedSymbolFactory
    {
        /// <summary>
        /// The server sends no precision for an archived symbol; its prices are shown with five
        /// digits and the pip at the fourth.
        /// </summary>
        private const int ArchivedSymbolDigits = 5;
        private const int ArchivedSymbolPipPosition = 4;

        public static ISymbol CreateArchivedSymbol(long id, string name, string description, DateTime utcLastUpdateTime)
        {
            return new Symbol(id, name, null, null, null, null,
                new DigitsInfo(ArchivedSymbolDigits, ArchivedSymbolPipPosition), null, null, null,
                false, description, 0m, string.Empty, null, 0m, 0m, default(CommissionType), 0m, null,
                default(MinCommissionType), false, false, string.Empty, null, utcLastUpdateTime, false, 0m,
                null, TimeZoneInfo.Utc, null, TradingMode.FullyDisabled, false, 0m, 0m, 0m, 0m,
                default(SymbolDistanceType), 0L, default(SwapCalculationType), null, null, null, true);
        }
    }
}
