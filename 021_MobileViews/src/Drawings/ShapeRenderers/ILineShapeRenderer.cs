/*
 * Renders a line shape, with a flag that says whether it is selected.
 */
using Mobile.ViewModels.Chart.NewDrawings.Shapes;

namespace Mobile.Views.Drawings.ShapeRenderers
{
    public interface ILineShapeRenderer
    {
        void Render(ILineShape shape, ref DrawingsRendererArgs drawingArgs, bool isSelected);
    }
}
