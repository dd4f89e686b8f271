/*
 * Picks the entry-price formatter for a deal: the symbol's DigitsInfo itself when the deal has at
 * most one offset, otherwise an EntryPriceFormatter allowing extra decimals.
 */
using Common.Domain;
using Common.Domain.Deals;
using Common.ViewModels.Formatting;

namespace Common.ViewModels.Extensions;

public static class FrontendClosingLightDealExtensions
{
    public static IPriceFormatter EntryPriceFormatter(this IFrontendClosingLightDeal lightDeal)
    {
        DigitsInfo digits = lightDeal.Symbol.DigitsInfo;

        IPriceFormatter priceFormatter = lightDeal.Offsets.Length <= 1
            ? digits
            : new EntryPriceFormatter(digits);

        return priceFormatter;
    }
}
