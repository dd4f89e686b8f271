/*
 * Receives live trend bars, each with a new-bar flag, for one symbol and time frame.
 */
using Common.Domain.TrendBars;

namespace Common.Infrastructure.Server.ChartSource;

public interface ILiveTimeBarListener
{
    string SymbolName { get; }
    TimeFrame TimeFrame { get; }

    void HandleLiveBar(TrendBar trendBar, bool isNewBar);
}
