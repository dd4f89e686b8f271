/*
 * Converts between prices and vertical pixels, for both positions and distances, and exposes
 * PriceOnTop and PixelPrice.
 */
namespace Mobile.ViewModels.Chart
{
    public interface IYTransformation
    {
        double PriceOnTop { get; }

        double GetPriceByPixel(double pixels);

        double GetPixelByPrice(double price);

        double GetPriceDistanceFromPixelDistance(double pixelDifference);

        double GetPixelDistanceFromPriceDistance(double priceDifference);

        double PixelPrice { get; }
    }
}
