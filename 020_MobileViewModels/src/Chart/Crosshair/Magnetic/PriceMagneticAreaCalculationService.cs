/*
 * Gives the snapping radius as a price distance: a fixed 20 pixels converted through the panel's Y
 * transformation. The same screen distance therefore covers more or less price as the
 * transformation changes.
 */
using Core.Container.Attributes;

namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    [Export(InstanceKind.Single, "Chart", typeof(IPriceMagneticAreaCalculationService))]
    public class PriceMagneticAreaCalculationService : IPriceMagneticAreaCalculationService
    {
        private const int MagneticAreaRadiusInPixel = 20;

        public double GetPriceDelta(IYTransformation yTransformation)
        {
            var pixelDeltaForMagneticArea = MagneticAreaRadiusInPixel;
            var priceDelta = yTransformation.GetPriceDistanceFromPixelDistance(pixelDeltaForMagneticArea);
            return priceDelta;
        }
    }
}
