/*
 * Kinds of status icon for a symbol; its 13 members take the values 0 to 12.
 */
namespace Common.Domain.Symbols
{
    public enum SymbolStatusIcon
    {
        Unknown,
        Open,
        MarketBreak,
        Closed,
        PendingOrdersAvailable,
        ClosingOnly,
        LongOnly,
        Available,
        Unavailable,
        Auction,
        OpeningSoon,
        Weekend,
        Invisible
    }
}
