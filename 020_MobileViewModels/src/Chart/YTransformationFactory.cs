/*
 * Builds a YTransformation that fits a price range into a pixel height, with optional padding
 * measured in pixels.
 */
namespace Mobile.ViewModels.Chart
{
    public static class YTransformationFactory
    {
        private static YTransformation CreateInternal(
            double min,
            double max,
            int height)
        {
            var pixelPrice = GetPixelPrice(min, max, height);

            // A flat range would give PixelPrice 0, which YTransformation rejects, so the range is
            // widened and retried. A flat range at 5 retries as 0 to 10, at -5 as -10 to 0, and at
            // 0 as -1 to 1.
            if (pixelPrice == 0)
            {
                if (max == 0)
                {
                    return CreateInternal(-1, 1, height);
                }

                var expandValue = max * 2;

                if (expandValue > 0)
                {
                    return CreateInternal(0, expandValue, height);
                }

                return CreateInternal(expandValue, 0, height);
            }

            var priceOnTop = max;
            return new YTransformation(priceOnTop, pixelPrice);
        }

        public static YTransformation Create(
            double min,
            double max,
            int height,
            int paddingCoefficient = 2)
        {
            // All-zero input returns the default directly instead of computing zero divided by
            // zero.
            if (min == 0 && max == 0 && height == 0)
            {
                return YTransformation.Default();
            }

            var t = CreateInternal(min, max, height);

            if (paddingCoefficient == 0)
            {
                return t;
            }

            // Padding is measured in pixels. A range of 0 to 100 over 100 pixels has PixelPrice 1,
            // so the default padding of 2 widens it to -2 to 102.
            return CreateInternal(min - paddingCoefficient * t.PixelPrice, max + paddingCoefficient * t.PixelPrice, height);
        }

        private static double GetPixelPrice(double minY, double maxY, double height)
        {
            var deltaExtremes = (maxY - minY);
            return deltaExtremes / height;
        }
    }
}
