/*
 * Renders a text shape using the shared renderer arguments.
 */
using Mobile.ViewModels.Chart.NewDrawings.Shapes;

namespace Mobile.Views.Drawings.ShapeRenderers
{
    public interface ITextShapeRenderer
    {
        void Render(ITextShape shape, ref DrawingsRendererArgs drawingArgs);
    }
}
