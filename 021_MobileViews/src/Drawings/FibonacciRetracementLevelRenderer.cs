/*
 * Draws one retracement level: first its text label, then its line. The line is always drawn
 * unselected, so a level never gets the selection aura. Because the line is drawn second, it
 * paints over the label where the two overlap.
 */
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.Fibonacci;
using Mobile.Views.Drawings.ShapeRenderers;

namespace Mobile.Views.Drawings
{
    public class FibonacciRetracementLevelRenderer : IFibonacciRetracementLevelRenderer
    {
        private readonly ILineShapeRenderer _lineShapeRenderer;
        private readonly ITextShapeRenderer _textShapeRenderer;

        public FibonacciRetracementLevelRenderer(ITextShapeRenderer textShapeRenderer, ILineShapeRenderer lineShapeRenderer)
        {
            _textShapeRenderer = textShapeRenderer;
            _lineShapeRenderer = lineShapeRenderer;
        }

        public void Render(ILevelRenderingModel level, ref DrawingsRendererArgs drawingArgs)
        {
            _textShapeRenderer.Render(level.TextShape, ref drawingArgs);
            _lineShapeRenderer.Render(level.LineShape, ref drawingArgs, isSelected: false);
        }
    }
}
