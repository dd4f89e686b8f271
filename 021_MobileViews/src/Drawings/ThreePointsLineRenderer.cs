/*
 * Draws a line with start, end and middle marker dots. The line is drawn first, so the markers sit
 * on top of it. The line's aura appears only when the line shape itself is the selected shape. The
 * markers appear when the whole drawing is selected, and a marker that is itself the selected
 * shape is drawn as active.
 */
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines;
using Mobile.Views.Drawings.ShapeRenderers;

namespace Mobile.Views.Drawings
{
    public class ThreePointsLineRenderer : IThreePointsLineRenderer
    {
        private readonly IDotShapeRenderer _dotShapeRenderer;
        private readonly ILineShapeRenderer _lineShapeRenderer;

        public ThreePointsLineRenderer(ILineShapeRenderer lineShapeRenderer, IDotShapeRenderer dotShapeRenderer)
        {
            _lineShapeRenderer = lineShapeRenderer;
            _dotShapeRenderer = dotShapeRenderer;
        }

        public void Render(IThreePointsLineModel model, bool isSelected, ref DrawingsRendererArgs drawingArgs)
        {
            var isLineSelected = ReferenceEquals(drawingArgs.SelectedShape, model.LineShape);
            _lineShapeRenderer.Render(model.LineShape, ref drawingArgs, isLineSelected);

            // Markers are drawn in a fixed order (start, end, middle), so a later marker covers an
            // earlier one where they overlap.
            _dotShapeRenderer.Render(
                model.StartMarkerShape,
                ref drawingArgs,
                isSelected,
                ReferenceEquals(model.StartMarkerShape, drawingArgs.SelectedShape));
            _dotShapeRenderer.Render(
                model.EndMarkerShape,
                ref drawingArgs,
                isSelected,
                ReferenceEquals(model.EndMarkerShape, drawingArgs.SelectedShape));
            _dotShapeRenderer.Render(
                model.MiddleMarkerShape,
                ref drawingArgs,
                isSelected,
                ReferenceEquals(model.MiddleMarkerShape, drawingArgs.SelectedShape));
        }
    }
}
