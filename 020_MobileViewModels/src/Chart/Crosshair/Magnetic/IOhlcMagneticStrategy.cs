/*
 * Types the OHLC magnetic crosshair strategy as a magnetic price strategy with no members.
 */
namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    public interface IOhlcMagneticStrategy : IMagneticPriceStrategy
    {
    }
}
