/*
 * Wraps another IYTransformation and shifts its pixel origin by a fixed offset, leaving the price
 * per pixel unchanged.
 */
namespace Mobile.ViewModels.Chart
{
    public class YTransformationWithOffset : IYTransformation
    {
        private readonly IYTransformation _yTransformation;
        private readonly double _offset;

        public YTransformationWithOffset(IYTransformation yTransformation, double offset)
        {
            _yTransformation = yTransformation;
            _offset = offset;
        }

        public double PriceOnTop => _yTransformation.PriceOnTop;

        public double PixelPrice => _yTransformation.PixelPrice;

        /// <summary>
        /// Removes the offset before delegating. With offset 20, pixel 120 maps to the price that
        /// pixel 100 has in the inner transformation.
        /// </summary>
        public double GetPriceByPixel(double pixels)
        {
            var correctedPixels = pixels - _offset;
            return _yTransformation.GetPriceByPixel(correctedPixels);
        }

        /// <summary>
        /// Adds the offset back, so the two point conversions remain inverses of each other.
        /// </summary>
        public double GetPixelByPrice(double price)
        {
            var pixels = _yTransformation.GetPixelByPrice(price);
            return pixels + _offset;
        }

        /// <summary>
        /// A constant shift does not change distances, so both distance methods delegate directly.
        /// </summary>
        public double GetPriceDistanceFromPixelDistance(double pixelDifference)
        {
            return _yTransformation.GetPriceDistanceFromPixelDistance(pixelDifference);
        }

        public double GetPixelDistanceFromPriceDistance(double priceDifference)
        {
            return _yTransformation.GetPixelDistanceFromPriceDistance(priceDifference);
        }
    }
}
