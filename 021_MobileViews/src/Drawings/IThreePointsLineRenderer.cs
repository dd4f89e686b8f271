/*
 * Renders a three-point line model, with a flag that says whether it is selected.
 */
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines;

namespace Mobile.Views.Drawings
{
    public interface IThreePointsLineRenderer
    {
        void Render(IThreePointsLineModel model, bool isSelected, ref DrawingsRendererArgs drawingArgs);
    }
}
