/*
 * Supplies the restart delay and the slow-connection wait used when refreshing market depth.
 */
using System;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    public interface IRefreshMarketDepthDelayProvider
    {
        TimeSpan RestartDelay { get; }
        TimeSpan SlowConnectionWaitDelay { get; }
    }
}
