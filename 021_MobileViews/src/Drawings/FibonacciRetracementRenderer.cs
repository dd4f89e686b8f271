/*
 * Draws a Fibonacci retracement. If its boundary is off the canvas, nothing is drawn. Otherwise it
 * draws the pivot line with its markers, then every level in the order the model lists them. Only
 * the pivot line reflects selection, because the level renderer never marks a level selected.
 */
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci;
using Mobile.Views.Extensions;

namespace Mobile.Views.Drawings
{
    public class FibonacciRetracementRenderer : IFibonacciRetracementRenderer
    {
        private readonly IFibonacciRetracementLevelRenderer _levelRenderer;
        private readonly IThreePointsLineRenderer _threePointsLineRenderer;

        public FibonacciRetracementRenderer(IThreePointsLineRenderer threePointsLineRenderer,
                                            IFibonacciRetracementLevelRenderer levelRenderer)
        {
            _threePointsLineRenderer = threePointsLineRenderer;
            _levelRenderer = levelRenderer;
        }

        public void Render(IFibonacciRetracementRenderingModel renderingModel, ref DrawingsRendererArgs drawingArgs)
        {
            if (!drawingArgs.PixelCanvas.IsVisibleOnCanvas(renderingModel.Boundary))
            {
                return;
            }

            // Selection means this exact model instance is the selected one; equality of content
            // does not count.
            var isSelected = ReferenceEquals(drawingArgs.SelectedRenderingModel, renderingModel);

            _threePointsLineRenderer.Render(renderingModel.PivotLineModel, isSelected, ref drawingArgs);

            foreach (var level in renderingModel.Levels)
            {
                _levelRenderer.Render(level, ref drawingArgs);
            }
        }
    }
}
