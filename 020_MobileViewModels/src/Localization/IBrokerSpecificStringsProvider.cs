/*
 * Supplies display strings that can differ by broker. They cover order page and tab titles, swap
 * labels, symbol search and info texts, trade limits, pip distance labels, price, profit and
 * balance titles, and agreement text. Every member is a read-only string property without
 * parameters.
 */
namespace Mobile.ViewModels.Localization
{
    public interface IBrokerSpecificStringsProvider
    {
        string CreateOrderPageTitle { get; }
        string MarketOrderTabTitle { get; }
        string LimitOrderTabTitle { get; }
        string StopOrderTabTitle { get; }
        string StopLimitOrderTabTitle { get; }
        string NewOrderButtonTitle { get; }
        string SwapLong { get; }
        string SwapShort { get; }
        string ThreeDaysSwaps { get; }
        string UnrealizedSwaps { get; }
        string RealizedSwaps { get; }
        string FindSymbolHint { get; }
        string FindAndAddSymbolsPageTitle { get; }
        string AddSymbols { get; }
        string SymbolInfo { get; }
        string Symbol { get; }
        string SelectSymbol { get; }
        /// <summary>
        /// Minimum and maximum trade limits come in three parallel wordings: quantity, volume and
        /// size.
        /// </summary>
        string MinimumTradeQuantity { get; }
        string MaximumTradeQuantity { get; }
        string MinimumTradeVolume { get; }
        string MaximumTradeVolume { get; }
        string MinimumTradeSize { get; }
        string MaximumTradeSize { get; }
        /// <summary>
        /// Requested, opening and filled labels appear for both quantity and volume.
        /// </summary>
        string RequestedQuantity { get; }
        string OpeningQuantity { get; }
        string FilledQuantity { get; }
        string RequestedVolume { get; }
        string OpeningVolume { get; }
        string FilledVolume { get; }
        string CurrentQuantity { get; }
        string Quantity { get; }
        string Volume { get; }
        string SymbolInfoMinimumChange { get; }
        /// <summary>
        /// Pip labels come in an objective form and a plural form, followed by the stop-loss and
        /// take-profit distances and their minimums.
        /// </summary>
        string PipsAsObjective { get; }
        string PipsInPlural { get; }
        string StopLossDistancePips { get; }
        string TakeProfitDistancePips { get; }
        string MinStopLossDistancePips { get; }
        string MinTakeProfitDistancePips { get; }
        string MinGuaranteedStopLossDistancePips { get; }
        string SpotPrice { get; }
        string PositionProfitTitle { get; }

        string BalanceLine_GrossPnL { get; }

        string ProfileManagementAgreement { get; }

        string Symbols { get; }
        string AllSymbols { get; }
    }
}
