/*
 * Given a price, a time and a magnetic radius, returns the price, snapped when needed.
 */
using System;

namespace Mobile.ViewModels.Chart.Crosshair.Magnetic
{
    public interface IMagneticPriceStrategy
    {
        double SnapPriceIfNeeded(double price, DateTime dateTime, double priceMagneticAreaRadius);
    }
}
