/*
 * One side of a market depth row: a nullable price, volume text and a nullable ratio to the
 * maximum volume. Update sets all three from non-null inputs, and Hide is the other way to change
 * them.
 */
using System.Diagnostics.CodeAnalysis;
using Common.Domain.Symbols.Quotes;

namespace Mobile.ViewModels.Apps.TradeApp.MarketDepth
{
    public interface IMarketDepthItemPartViewModel
    {
        Quote? Price { get; }
        string Volume { get; }
        decimal? RatioBetweenVolumeAndMaxVolume { get; }

        [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
        void Update(Quote price, decimal volume, decimal ratio);

        [SuppressMessage("ReSharper", "VirtualMemberNeverOverridden.Global")]
        void Hide();
    }
}
