/*
 * Declares the crosshair panel controller as a disposable listener for date-time and price
 * transformation changes.
 */
using System;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Controllers
{
    public interface ICrosshairPanelController : IDateTimeTransformationChangedListener, IPriceTransformationChangedListener, IDisposable
    {
    }
}
