/*
 * Maps prices to vertical pixels. Pixel 0 sits at PriceOnTop, and each pixel down lowers the price
 * by PixelPrice.
 */
using System;

namespace Mobile.ViewModels.Chart
{
    public readonly struct YTransformation : IYTransformation
    {
        public double PriceOnTop { get; }
        public double PixelPrice { get; }

        public YTransformation(double priceOnTop, double pixelPrice)
        {
            if (double.IsNaN(priceOnTop))
            {
                throw new ArgumentException($"{nameof(priceOnTop)} is NaN");
            }

            // Zero is rejected because both pixel conversions divide by PixelPrice.
            if (double.IsNaN(pixelPrice) || pixelPrice == 0.0)
            {
                throw new ArgumentException($"{nameof(pixelPrice)} is not valid: {pixelPrice}");
            }

            PriceOnTop = priceOnTop;
            PixelPrice = pixelPrice;
        }

        /// <summary>
        /// Fallback with price 1 at the top and one price unit per pixel.
        /// </summary>
        public static YTransformation Default()
        {
            return new YTransformation(1.0, 1.0);
        }

        /// <summary>
        /// Example: with PriceOnTop 1.5 and PixelPrice 0.001, pixel 100 gives 1.4.
        /// </summary>
        public double GetPriceByPixel(double pixels)
        {
            return PriceOnTop - (pixels * PixelPrice);
        }

        /// <summary>
        /// Inverse of GetPriceByPixel: price 1.4 gives (1.5 - 1.4) / 0.001 = 100 pixels.
        /// </summary>
        public double GetPixelByPrice(double price)
        {
            return (PriceOnTop - price) / PixelPrice;
        }

        public double GetPriceDistanceFromPixelDistance(double pixelDifference)
        {
            return pixelDifference * PixelPrice;
        }

        public double GetPixelDistanceFromPriceDistance(double priceDifference)
        {
            return priceDifference / PixelPrice;
        }
    }
}
