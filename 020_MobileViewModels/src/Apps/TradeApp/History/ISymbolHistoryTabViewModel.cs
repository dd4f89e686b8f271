/*
 * The symbol history tab's own type; everything comes from the history tab contract.
 */
namespace Mobile.ViewModels.Apps.TradeApp.History
{
	public interface ISymbolHistoryTabViewModel : IHistoryTabViewModel
	{
	}
}
