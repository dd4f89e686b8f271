/*
 * Spot price side, with Bid fixed at 0 and Ask fixed at 1.
 */
namespace Common.Domain.Symbols
{
    public enum SpotPriceType
    {
        Bid = 0,
        Ask = 1
    }
}
