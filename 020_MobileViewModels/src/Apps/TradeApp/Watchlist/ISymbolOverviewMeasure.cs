/*
 * Timing hook for a symbol overview, started on the main thread and stopped on the UI thread.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Watchlist;

public interface ISymbolOverviewMeasure
{
	void StartInMainThread(string symbolName);
	void StopInUiThread();
}
