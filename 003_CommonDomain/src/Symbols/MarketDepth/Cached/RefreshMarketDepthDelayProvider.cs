/*
 * Supplies the refresh loop's delays: 5 seconds between passes over all symbols, and 5 seconds
 * before retrying on a slow connection.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    [Export(InstanceKind.Single, typeof(IRefreshMarketDepthDelayProvider))]
    public class RefreshMarketDepthDelayProvider : IRefreshMarketDepthDelayProvider
    {
        public TimeSpan RestartDelay => 5.Seconds();
        public TimeSpan SlowConnectionWaitDelay => 5.Seconds();
    }
}
