/*
 * Whether a market depth change was an update or a clear.
 */
namespace Common.Domain.Symbols.MarketDepth
{
    public enum MarketDepthChangeType
    {
        Updated,
        Cleared
    }
}
