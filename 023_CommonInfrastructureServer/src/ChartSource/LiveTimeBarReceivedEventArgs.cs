/*
 * Immutable payload carrying a trend bar received live, with the symbol name and time frame it
 * belongs to.
 */
using Common.Domain.TrendBars;

namespace Common.Infrastructure.Server.ChartSource
{
	public class LiveTimeBarReceivedEventArgs
	{
		public LiveTimeBarReceivedEventArgs(string symbolName, TimeFrame timeFrame, TrendBar trendBar)
		{
			SymbolName = symbolName;
			TimeFrame = timeFrame;
			TrendBar = trendBar;
		}

		public string SymbolName { get; }
		public TimeFrame TimeFrame { get; }
		public TrendBar TrendBar { get; }
	}
}
