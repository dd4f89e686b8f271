/*
 * Renders a beam drawing from its rendering model using the shared renderer arguments.
 */
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines;

namespace Mobile.Views.Drawings
{
    public interface IBeamRenderer
    {
        void Render(IBeamRenderingModel renderingModel, ref DrawingsRendererArgs drawingArgs);
    }
}
