/*
 * UI-thread Fibonacci retracement: a settable show-prices flag and level array, plus read-only
 * start and end points.
 */
using Core.Framework.Extension.System;
using Mobile.Domain.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings
{
    public interface IUIThreadFibonacciRetracement : IUIThreadDrawing
    {
        bool ShowPrices { get; set; }
        double[] Levels { get; set; }
        IPoint StartPoint { get; }
        IPoint EndPoint { get; }
    }
}
