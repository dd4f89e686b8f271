/*
 * Renders a whole Fibonacci retracement drawing from its rendering model using the shared renderer
 * arguments.
 */
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci;

namespace Mobile.Views.Drawings
{
    public interface IFibonacciRetracementRenderer
    {
        void Render(IFibonacciRetracementRenderingModel renderingModel, ref DrawingsRendererArgs drawingArgs);
    }
}
