/*
 * Timer for symbol overviews: Start with a symbol name, Stop, elapsed milliseconds, a started flag
 * and a MeasureStopped event carrying a string and a long.
 */
using System;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist;

public interface ISymbolOverviewMeasureService
{
	void Start(string symbolName);
	void Stop();
	long ElapsedMilliseconds { get; }
	event Action<string, long> MeasureStopped;
	bool IsStarted { get; }
}
