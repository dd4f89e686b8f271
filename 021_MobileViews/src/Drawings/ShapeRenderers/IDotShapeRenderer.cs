/*
 * Renders a dot shape, with flags that say whether it is selected and whether it is active.
 */
using Mobile.ViewModels.Chart.NewDrawings.Shapes;

namespace Mobile.Views.Drawings.ShapeRenderers
{
    public interface IDotShapeRenderer
    {
        void Render(IDotShape shape, ref DrawingsRendererArgs drawingArgs, bool isSelected, bool isActive);
    }
}
