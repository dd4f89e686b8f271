/*
 * Creates single settings view models for drawings. The line dash, width and color editors accept
 * any main-thread drawing. The other methods need a narrower type, such as a Fibonacci
 * retracement, a drawing with an extend-to-infinity or show-angle option, or a rectangle for
 * opacity and fill.
 */
using Mobile.Domain.Drawings;
using Mobile.Domain.Drawings.Beam;
using Mobile.Domain.Drawings.FibonacciRetracement;
using Mobile.Domain.Drawings.FibonacciRetracement.Levels;
using Mobile.Domain.Drawings.Rectangle;
using Mobile.ViewModels.Chart.Settings.Parameters;

namespace Mobile.ViewModels.Chart.Drawings.DrawingSettings
{
    public interface IDrawingParameterViewModelFactory
    {
        INamedParameterViewModel CreateLineDashParameter(IMainThreadDrawing drawing);
        INamedParameterViewModel CreateLineWidthParameter(IMainThreadDrawing drawing);
        INamedParameterViewModel CreateColorParameter(IMainThreadDrawing drawing);
        INamedParameterViewModel CreateShowPricesParameter(IMainThreadFibonacciRetracement fibonacci);
        /// <summary>
        /// Unlike every other method here, this one returns a plain parameter view model without a
        /// name, built for one Fibonacci level.
        /// </summary>
        IParameterViewModel CreateFibonacciLevelParameter(IFibonacciLevel fibonacciLevel);
        INamedParameterViewModel CreateHeader(string title);
        INamedParameterViewModel CreateExtendToInfinity(IDrawingWithExtendToInfinityOption drawing);
        INamedParameterViewModel CreateShowAngle(IDrawingWithShowAngleOption drawing);
        INamedParameterViewModel CreateOpacity(IRectangle drawingRectangle);
        INamedParameterViewModel CreateFillAreaWithColor(IRectangle drawingRectangle);
    }
}
