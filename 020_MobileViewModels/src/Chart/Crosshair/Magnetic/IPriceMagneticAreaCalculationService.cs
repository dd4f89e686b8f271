/*
 * Derives a price delta for the magnetic area from a panel's Y transformation.
 */
namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    public interface IPriceMagneticAreaCalculationService
    {
        double GetPriceDelta(IYTransformation yTransformation);
    }
}
