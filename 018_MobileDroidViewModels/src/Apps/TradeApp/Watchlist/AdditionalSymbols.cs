/*
 * Carries extra symbol names into the duplicate dialog factory. The array is stored exactly as it
 * was passed in.
 */
namespace Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist {
    public sealed class AdditionalSymbols {
        public string[] SymbolNames { get; }

        public AdditionalSymbols(params string[] symbolNames) {
            SymbolNames = symbolNames;
        }
    }
}
