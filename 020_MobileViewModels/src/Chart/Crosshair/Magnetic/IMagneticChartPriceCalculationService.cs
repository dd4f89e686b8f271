/*
 * Returns an adjusted price from an input price, a time and a Y transformation.
 */
using System;

namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    public interface IMagneticChartPriceCalculationService
    {
        double Calculate(double price, DateTime dateTime, IYTransformation yTransformation);
    }
}
