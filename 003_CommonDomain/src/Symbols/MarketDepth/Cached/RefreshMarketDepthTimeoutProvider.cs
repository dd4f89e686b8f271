/*
 * Supplies the 10-second limit after which a single symbol's market depth refresh promise is
 * counted as failed.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Symbols.MarketDepth.Cached
{
    [Export(InstanceKind.Single, typeof(IRefreshMarketDepthTimeoutProvider))]
    public class RefreshMarketDepthTimeoutProvider : IRefreshMarketDepthTimeoutProvider
    {
        public TimeSpan Timeout => 10.Seconds();
    }
}
