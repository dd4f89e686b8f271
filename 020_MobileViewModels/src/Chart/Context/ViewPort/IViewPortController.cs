/*
 * Disposable controller moving the view port to a desired x coordinate under a coercion mode.
 */
using Mobile.ViewModels.Chart.Panels;
using System;

namespace Mobile.ViewModels.Chart.Context.ViewPort
{
    public interface IViewPortController : IDisposable
    {
        void UpdatePosition(ChartXCoordinate desiredXCoordinate, CoercionMode coercionMode);
    }
}
