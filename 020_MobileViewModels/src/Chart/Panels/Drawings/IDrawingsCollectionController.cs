/*
 * Declares the drawings collection controller as a disposable listener for date-time and price
 * transformation changes.
 */
using System;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.ViewModels.Chart.Panels.Drawings
{
    public interface IDrawingsCollectionController : IDateTimeTransformationChangedListener, IPriceTransformationChangedListener, IDisposable
    {
    }
}
