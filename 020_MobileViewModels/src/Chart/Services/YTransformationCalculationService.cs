/*
 * Turns a visible price range and a panel height with top and bottom pixel margins into a linear
 * price-to-pixel mapping. The mapping is given by the price at the top edge and the price per
 * pixel.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Exceptions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels;

namespace Mobile.ViewModels.Chart.Services
{
    [Export(InstanceKind.Single, "Chart", typeof(IYTransformationCalculationService))]
    public class YTransformationCalculationService : IYTransformationCalculationService
    {
        public IYTransformation Calculate(MinMax? minMax, double heightInPixels, double topOffset, double bottomOffset)
        {
            // A missing range, a flat range or an infinite minimum falls back to the default
            // transformation.
            if (minMax == null || minMax.Value.Max == minMax.Value.Min || double.IsInfinity(minMax.Value.Min))
            {
                return YTransformation.Default();
            }

            var visibleMax = minMax.Value.Max;
            var visibleMin = minMax.Value.Min;

            var heightInPixelsWithoutOffsets = heightInPixels - topOffset - bottomOffset;

            // Margins that use up the whole height also give the default.
            if (heightInPixelsWithoutOffsets <= 0)
            {
                return YTransformation.Default();
            }

            var pricePerPixel = (visibleMax - visibleMin) / heightInPixelsWithoutOffsets;
            // For min 100, max 110, height 120 and both margins 10: usable height is 100, price
            // per pixel 0.1, and topPrice = 100 + 110 * 0.1 = 111. The maximum then sits 10 px
            // below the top and the minimum 10 px above the bottom.
            var topPrice = visibleMin + (heightInPixels - bottomOffset) * pricePerPixel;

            // A NaN result or a zero price per pixel throws, with all inputs written into the
            // message.
            if (double.IsNaN(pricePerPixel) || double.IsNaN(topPrice) || pricePerPixel == 0)
            {
                throw new Exception(string.Format("Invalid PriceTransformation. MinMax: ({0}, {1}), heightInPixels: {2}, topOffset: {3}, bottomOffset: {4}",
                    visibleMin, visibleMax, heightInPixels, topOffset, bottomOffset));
            }
            
            return new YTransformation(topPrice, pricePerPixel);
        }
    }
}
