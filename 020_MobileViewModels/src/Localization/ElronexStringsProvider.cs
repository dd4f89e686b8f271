/*
 * Supplies broker-specific UI labels for one broker variant as localized strings, using
 * deal-ticket, market, size, funding and points wording. Several distinct members share one
 * string, so quantity, volume and size labels all show the same size text. Every member is a
 * read-only property that reads a localized resource on each access.
 */
using Mobile.LocalizedStrings;

namespace Mobile.ViewModels.Localization
{
	public class ElronexStringsProvider: IBrokerSpecificStringsProvider	
	{				
		/// <summary>
		/// Order page and tab titles use deal-ticket wording, and the market order tab shows the
		/// plain deal-ticket label.
		/// </summary>
		public string CreateOrderPageTitle { get { return MobileStrings.NewOrder_CreateDealTicket; } }		
		public string MarketOrderTabTitle { get { return MobileStrings.DealTicket; } }		
		public string LimitOrderTabTitle { get { return MobileStrings.LimitOrder; } }		
		public string StopOrderTabTitle { get { return MobileStrings.StopOrder; } }		
		public string StopLimitOrderTabTitle { get { return MobileStrings.StopLimitOrder; } }		
		public string NewOrderButtonTitle { get { return MobileStrings.CreateOrder; } }
		public string ProfileManagementAgreement { get { return MobileStrings.ProfileManagement_IHaveReadAndIAcceptedThe; } }

		/// <summary>
		/// Swap labels are worded as funding, both on symbol information and on position details.
		/// </summary>
		public string SwapLong { get { return MobileStrings.SymbolInformation_FundingLong; } }		
		public string SwapShort { get { return MobileStrings.SymbolInformation_FundingShort; } }		
		public string ThreeDaysSwaps { get { return MobileStrings.SymbolInformation_ThreeDaysFunding; } }
		public string UnrealizedSwaps { get { return MobileStrings.ModifyPositionDetailsTab_UnrealizedFunding; } }
		public string RealizedSwaps { get { return MobileStrings.ModifyPositionDetailsTab_RealizedFunding; } }		
		
		/// <summary>
		/// Symbol wording is replaced by market wording for search, adding, info and selection.
		/// </summary>
		public string FindSymbolHint { get { return MobileStrings.FindMarket; } }
		public string FindAndAddSymbolsPageTitle { get { return MobileStrings.FindAndAddMarkets; } }
		public string AddSymbols { get { return MobileStrings.AddMarkets; } }
		public string SymbolInfo { get { return MobileStrings.MarketInfo; } }
		public string Symbol { get { return MobileStrings.Market; } }
		public string SelectSymbol { get { return MobileStrings.SetPriceAlertView_SelectMarket; } }

		/// <summary>
		/// Minimum and maximum quantity, volume and size all return the same pair of size strings,
		/// so the three units are not distinguished in this variant.
		/// </summary>
		public string MinimumTradeQuantity { get { return MobileStrings.SymbolInformation_MinimumTradeSize; } }
		public string MaximumTradeQuantity { get { return MobileStrings.SymbolInformation_MaximumTradeSize; } }
		public string MinimumTradeVolume { get { return MobileStrings.SymbolInformation_MinimumTradeSize; } }
		public string MaximumTradeVolume { get { return MobileStrings.SymbolInformation_MaximumTradeSize; } }
		public string MinimumTradeSize { get { return MobileStrings.SymbolInformation_MinimumTradeSize; } }
		public string MaximumTradeSize { get { return MobileStrings.SymbolInformation_MaximumTradeSize; } }
		/// <summary>
		/// The quantity and volume variants of the requested, opening and filled labels map to the
		/// same three size strings.
		/// </summary>
		public string RequestedQuantity { get { return MobileStrings.DealDetails_RequestedSize; } }
		public string OpeningQuantity { get { return MobileStrings.DealDetails_OpeningSize; } }
		public string FilledQuantity { get { return MobileStrings.DealDetails_FilledSize; } }
		public string RequestedVolume { get { return MobileStrings.DealDetails_RequestedSize; } }
		public string OpeningVolume { get { return MobileStrings.DealDetails_OpeningSize; } }
		public string FilledVolume { get { return MobileStrings.DealDetails_FilledSize; } }
		
		public string CurrentQuantity { get { return MobileStrings.ModifyPositionDetails_CurrentSize; } }
		/// <summary>
		/// Quantity and Volume both return the plain Size string.
		/// </summary>
		public string Quantity { get { return MobileStrings.Size; } }
		public string Volume { get { return MobileStrings.Size; } }
		
		public string SymbolInfoMinimumChange { get { return MobileStrings.SymbolInfo_MinimumPriceIncrement; } }
		/// <summary>
		/// Both pip labels return Points, and the stop-loss, take-profit and guaranteed distance
		/// labels all use points wording.
		/// </summary>
		public string PipsAsObjective { get { return MobileStrings.Points; } }
		public string PipsInPlural { get { return MobileStrings.Points; } }
		public string StopLossDistancePips { get { return MobileStrings.ModifyPositionDetails_SLDistancePoints; } }
		public string TakeProfitDistancePips { get { return MobileStrings.MobileStrings_TPDistancePoints; } }
		public string MinStopLossDistancePips { get { return MobileStrings.SymbolInfo_MinStopLossDistancePoints; } }
		public string MinTakeProfitDistancePips { get { return MobileStrings.SymbolInfo_MinTakeProfitDistancePoints; } }
		public string MinGuaranteedStopLossDistancePips { get { return MobileStrings.SymbolInfo_MinGuaranteedStopLossDistancePoints; } }
		/// <summary>
		/// Spot price shows the generic price label.
		/// </summary>
		public string SpotPrice { get { return MobileStrings.Price; } }
		/// <summary>
		/// Position profit shows net P/L.
		/// </summary>
		public string PositionProfitTitle { get { return MobileStrings.NetPL; } }
		public string BalanceLine_GrossPnL { get { return MobileStrings.BalanceLine_GrossPL; } }

	    /// <summary>
	    /// Symbol lists are also labelled as markets.
	    /// </summary>
	    public string Symbols => MobileStrings.SymbolSearchView_Markets;
	    public string AllSymbols => MobileStrings.AllSymbolsRecyclerViewHolder_AllMarkets;
	}

}
