/*
 * Types the close magnetic crosshair strategy as a magnetic price strategy, adding nothing.
 */
namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    public interface ICloseMagneticStrategy : IMagneticPriceStrategy
    {
    }
}
