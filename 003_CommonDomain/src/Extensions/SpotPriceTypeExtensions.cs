/*
 * Maps a spot price type to the matching quote type, Bid to Bid and Ask to Ask; any other value
 * throws ArgumentOutOfRangeException naming the argument.
 */
using System;
using Common.Domain.Symbols;

namespace Common.Domain.Extensions
{
    public static class SpotPriceTypeExtensions
    {
        public static QuoteType ToQuoteType(this SpotPriceType spotPriceType)
        {
            switch (spotPriceType)
            {
                case SpotPriceType.Bid:
                    return QuoteType.Bid;
                case SpotPriceType.Ask:
                    return QuoteType.Ask;
                default:
                    throw new ArgumentOutOfRangeException(nameof(spotPriceType), spotPriceType, null);
            }
        }
    }
}
