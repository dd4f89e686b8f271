using System;
using Common.Domain;

namespace Mobile.ViewModels
{
    /// <summary>
    /// Turns a distance in pips from a base price into a price, the reverse of the profit-in-pips
    /// calculation: a positive distance is a profit for the trade side, so it lies above the base
    /// price for a buy and below it for a sell.
    /// </summary>
    public static class PriceCalculationService
    {
        public static decimal CalculatePriceService(decimal? pipsDistance, TradeSide tradeSide, DigitsInfo digitsInfo, decimal basePrice)
        {
            // An unknown distance counts as none, which leaves the base price.
            var distanceInPrice = (pipsDistance ?? 0) * digitsInfo.PipSize;
            var price = tradeSide == TradeSide.Buy
                ? basePrice + distanceInPrice
                : basePrice - distanceInPrice;

            // A symbol without known digits has negative Digits; its price is left unrounded.
            return digitsInfo.Digits < 0
                ? price
                : Math.Round(price, digitsInfo.Digits, MidpointRounding.AwayFromZero);
        }
    }
}
