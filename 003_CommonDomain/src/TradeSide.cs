/*
 * The two sides of a trade, stored as a byte.
 */
namespace Common.Domain
{
public enum TradeSide : byte

{
    Buy,
    Sell
}
}
