/*
 * Supplies broker-specific UI labels for another broker variant as localized strings, using
 * symbol, quantity, volume, swap and pips wording. Unlike the market and size wording of the other
 * provider, most units keep their own distinct string here. Every member is a read-only property
 * that reads a localized resource on each access.
 */
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Localization
{
	public class SolsatoStringsProvider: IBrokerSpecificStringsProvider	
	{					
		
		/// <summary>
		/// Order titles use short order-type names such as Market, Limit and Stop, and the button
		/// reads as placing an order.
		/// </summary>
		public string CreateOrderPageTitle { get { return MobileStrings.CreateOrder; } }		
		public string MarketOrderTabTitle { get { return MobileStrings.Market; } }		
		public string LimitOrderTabTitle { get { return MobileStrings.Limit; } }		
		public string StopOrderTabTitle { get { return MobileStrings.Stop; } }		
		public string StopLimitOrderTabTitle { get { return MobileStrings.StopLimit; } }
		public string NewOrderButtonTitle { get { return MobileStrings.NewOrdersWindow_PlaceOrder; } }
		/// <summary>
		/// Swap labels keep swap wording on symbol information and on position details.
		/// </summary>
		public string SwapLong { get { return MobileStrings.TradeWatch_SwapLong; } }		
		public string SwapShort { get { return MobileStrings.TradeWatch_SwapShort; } }		
		public string ThreeDaysSwaps { get { return MobileStrings.TradeWatch_ThreeDaysSwaps; } }
		public string UnrealizedSwaps { get { return MobileStrings.UnrealizedSwaps; } }
		public string RealizedSwaps { get { return MobileStrings.RealizedSwaps; } }
		
		/// <summary>
		/// Search, add, info and selection labels keep symbol wording.
		/// </summary>
		public string FindSymbolHint { get { return MobileStrings.FindSymbol; } }
		public string FindAndAddSymbolsPageTitle { get { return MobileStrings.FindAndAddSymbols; } }
		public string AddSymbols { get { return MobileStrings.AddSymbols; } }
		public string SymbolInfo { get { return MobileStrings.SymbolInfo; } }
		public string Symbol { get { return MobileStrings.Symbol; } }
		public string SelectSymbol { get { return MobileStrings.SetPriceAlertView_SelectSymbol; } }

		/// <summary>
		/// Quantity, volume and size each have their own minimum and maximum string.
		/// </summary>
		public string MinimumTradeQuantity { get { return MobileStrings.SymbolInformation_MinimumTradeQuantity; } }
		public string MaximumTradeQuantity { get { return MobileStrings.SymbolInformation_MaximumTradeQuantity; } }
		public string MinimumTradeVolume { get { return MobileStrings.SymbolInformation_MinimumTradeVolume; } }
		public string MaximumTradeVolume { get { return MobileStrings.SymbolInformation_MaximumTradeVolume; } }
		public string MinimumTradeSize { get { return MobileStrings.SymbolInformation_MinimumTradeSize; } }
		public string MaximumTradeSize { get { return MobileStrings.SymbolInformation_MaximumTradeSize; } }
		/// <summary>
		/// Requested, opening and filled values have separate quantity and volume strings.
		/// </summary>
		public string RequestedQuantity { get { return MobileStrings.DealDetails_RequestedQuantity; } }
		public string OpeningQuantity { get { return MobileStrings.DealDetails_OpeningQuantity; } }
		public string FilledQuantity { get { return MobileStrings.DealDetails_FilledQuantity; } }
		
		public string RequestedVolume { get { return MobileStrings.RequestedVolume; } }
		public string OpeningVolume { get { return MobileStrings.OpeningVolume; } }
		public string FilledVolume { get { return MobileStrings.FilledVolume; } }
		
		/// <summary>
		/// Quantity and Volume return different strings, unlike the other provider, which maps both
		/// to Size.
		/// </summary>
		public string CurrentQuantity { get { return MobileStrings.CurrentQuantity; } }
		public string Quantity { get { return MobileStrings.Quantity; } }
		public string Volume { get { return MobileStrings.Volume; } }
		
		public string SymbolInfoMinimumChange { get { return MobileStrings.SymbolInformation_MinimumChange; } }
		/// <summary>
		/// Pips wording is kept for the objective and plural forms and for all stop-loss and
		/// take-profit distance labels.
		/// </summary>
		public string PipsAsObjective { get { return MobileStrings.PipsAsObjective; } }
		public string PipsInPlural { get { return MobileStrings.PipsInPlural; } }
		public string StopLossDistancePips { get { return MobileStrings.SLDistancePips; } }
		public string TakeProfitDistancePips { get { return MobileStrings.TPDistancePips; } }
		public string MinStopLossDistancePips { get { return MobileStrings.SymbolInfo_MinStopLossDistancePips; } }
		public string MinTakeProfitDistancePips { get { return MobileStrings.SymbolInfo_MinTakeProfitDistancePips; } }
		public string MinGuaranteedStopLossDistancePips { get { return MobileStrings.SymbolInfo_MinGuaranteedStopLossDistancePips; } }
		/// <summary>
		/// Spot price has its own label rather than the generic price string.
		/// </summary>
		public string SpotPrice { get { return MobileStrings.SpotPrice; } }

		/// <summary>
		/// Position profit and gross P/L use the same strings in both broker variants.
		/// </summary>
		public string PositionProfitTitle { get { return MobileStrings.NetPL; } }
		public string BalanceLine_GrossPnL { get { return MobileStrings.BalanceLine_GrossPL; } }
		/// <summary>
		/// The profile-management agreement uses longer declaration wording.
		/// </summary>
		public string ProfileManagementAgreement {get {return MobileStrings.ProfileManagement_ByTickingThisBoxYouDeclareThatYouHaveCarefullyReadAndAcceptThe;}}

	    /// <summary>
	    /// Symbol lists keep symbol wording.
	    /// </summary>
	    public string Symbols => MobileStrings.Symbols;
	    public string AllSymbols => MobileStrings.AllSymbols;
	}

}
