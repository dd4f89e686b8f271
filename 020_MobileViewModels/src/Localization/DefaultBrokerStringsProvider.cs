/*
 * Supplies the default text for the broker-specific labels used on trading and symbol screens,
 * mapping each label to a fixed entry of MobileStrings. Every property is an expression-bodied
 * getter, so the entry is read again on each access and nothing is captured at construction. The
 * class holds no state and needs no setup, so an instance can be used at any time and in any
 * order.
 */
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Localization
{
	/// <summary>
	/// Callers depend on IBrokerSpecificStringsProvider, so another implementation can give any
	/// label different wording while callers keep the same property names.
	/// </summary>
	public class DefaultBrokerStringsProvider : IBrokerSpecificStringsProvider
	{
		public string CreateOrderPageTitle => MobileStrings.CreateOrder;
		public string MarketOrderTabTitle => MobileStrings.Market;
		public string LimitOrderTabTitle => MobileStrings.Limit;
		public string StopOrderTabTitle => MobileStrings.Stop;
		public string StopLimitOrderTabTitle => MobileStrings.StopLimit;
		public string NewOrderButtonTitle => MobileStrings.NewOrdersWindow_PlaceOrder;
		/// <summary>
		/// The long and short swap labels and the three-day swap label come from the TradeWatch
		/// group of entries. The realized and unrealized swap labels below map to ungrouped
		/// entries.
		/// </summary>
		public string SwapLong => MobileStrings.TradeWatch_SwapLong;
		public string SwapShort => MobileStrings.TradeWatch_SwapShort;
		public string ThreeDaysSwaps => MobileStrings.TradeWatch_ThreeDaysSwaps;
		public string UnrealizedSwaps => MobileStrings.UnrealizedSwaps;
		public string RealizedSwaps => MobileStrings.RealizedSwaps;
		public string FindSymbolHint => MobileStrings.FindSymbol;
		public string FindAndAddSymbolsPageTitle => MobileStrings.FindAndAddSymbols;
		public string AddSymbols => MobileStrings.AddSymbols;

		public string SymbolInfo => MobileStrings.SymbolInfo;
		public string Symbol => MobileStrings.Symbol;
		public string SelectSymbol => MobileStrings.SetPriceAlertView_SelectSymbol;
		/// <summary>
		/// Three parallel min/max pairs are exposed: quantity, volume and size. Each maps to its
		/// own SymbolInformation entry.
		/// </summary>
		public string MinimumTradeQuantity => MobileStrings.SymbolInformation_MinimumTradeQuantity;
		public string MaximumTradeQuantity => MobileStrings.SymbolInformation_MaximumTradeQuantity;
		public string MinimumTradeVolume => MobileStrings.SymbolInformation_MinimumTradeVolume;
		public string MaximumTradeVolume => MobileStrings.SymbolInformation_MaximumTradeVolume;
		public string MinimumTradeSize => MobileStrings.SymbolInformation_MinimumTradeSize;
		public string MaximumTradeSize => MobileStrings.SymbolInformation_MaximumTradeSize;
		/// <summary>
		/// Requested, opening and filled quantity map to DealDetails entries. Their volume
		/// counterparts below map to ungrouped entries.
		/// </summary>
		public string RequestedQuantity => MobileStrings.DealDetails_RequestedQuantity;
		public string OpeningQuantity => MobileStrings.DealDetails_OpeningQuantity;
		public string FilledQuantity => MobileStrings.DealDetails_FilledQuantity;
		public string RequestedVolume => MobileStrings.RequestedVolume;
		public string OpeningVolume => MobileStrings.OpeningVolume;
		public string FilledVolume => MobileStrings.FilledVolume;
		public string CurrentQuantity => MobileStrings.CurrentQuantity;
		public string Quantity => MobileStrings.Quantity;
		public string Volume => MobileStrings.Volume;


		public string SymbolInfoMinimumChange => MobileStrings.SymbolInformation_MinimumChange;
		public string PipsAsObjective => MobileStrings.PipsAsObjective;
		public string PipsInPlural => MobileStrings.PipsInPlural;

		/// <summary>
		/// The stop-loss and take-profit distance labels map to the abbreviated SL and TP entries.
		/// The minimum distance labels further down use the SymbolInfo group.
		/// </summary>
		public string StopLossDistancePips => MobileStrings.SLDistancePips;

		public string TakeProfitDistancePips => MobileStrings.TPDistancePips;

		public string MinStopLossDistancePips => MobileStrings.SymbolInfo_MinStopLossDistancePips;

		public string MinTakeProfitDistancePips => MobileStrings.SymbolInfo_MinTakeProfitDistancePips;

		public string MinGuaranteedStopLossDistancePips => MobileStrings.SymbolInfo_MinGuaranteedStopLossDistancePips;

		public string SpotPrice => MobileStrings.SpotPrice;

		/// <summary>
		/// The position profit title is backed by the net P/L string. The gross figure is a
		/// separate label, BalanceLine_GrossPnL.
		/// </summary>
		public string PositionProfitTitle => MobileStrings.NetPL;
		public string BalanceLine_GrossPnL => MobileStrings.BalanceLine_GrossPL;
		public string ProfileManagementAgreement => MobileStrings.ProfileManagement_IHaveReadAndIAcceptedThe;
		public string Symbols => MobileStrings.Symbols;
		public string AllSymbols => MobileStrings.AllSymbols;
	}
}
