/*
 * Renders a single Fibonacci retracement level using the shared renderer arguments.
 */
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci;

namespace Mobile.Views.Drawings
{
    public interface IFibonacciRetracementLevelRenderer
    {
        void Render(ILevelRenderingModel level, ref DrawingsRendererArgs drawingArgs);
    }
}
