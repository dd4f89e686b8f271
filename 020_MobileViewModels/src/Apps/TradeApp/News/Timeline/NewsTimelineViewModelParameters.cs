/*
 * Base and quote asset names for the query, symbol name for the title.
 */
namespace Mobile.ViewModels.Apps.TradeApp.News.Timeline
{
	public class NewsTimelineViewModelParameters
	{
		public string BaseAssetName { get; set; }
		public string QuoteAssetName { get; set; }
		public string SymbolName { get; set; }
	}
}
