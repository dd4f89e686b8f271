/*
 * Draws a beam drawing. If the beam's boundary lies entirely off the canvas, nothing is drawn.
 * Otherwise it draws the three-point line and then the text label, so the label paints over the
 * line. Selection is decided once, by reference, and passed to the line renderer; the text
 * renderer takes no selection flag.
 */
using Mobile.ViewModels.Chart.NewDrawings.DrawingModels.TrendLines;
using Mobile.Views.Drawings.ShapeRenderers;
using Mobile.Views.Extensions;

namespace Mobile.Views.Drawings
{
    public class BeamRenderer : IBeamRenderer
    {
        private readonly ITextShapeRenderer _textShapeRenderer;
        private readonly IThreePointsLineRenderer _threePointsLineRenderer;

        public BeamRenderer(ITextShapeRenderer textShapeRenderer,
                            IThreePointsLineRenderer threePointsLineRenderer)
        {
            _textShapeRenderer = textShapeRenderer;
            _threePointsLineRenderer = threePointsLineRenderer;
        }

        public void Render(IBeamRenderingModel renderingModel, ref DrawingsRendererArgs drawingArgs)
        {
            if (!drawingArgs.PixelCanvas.IsVisibleOnCanvas(renderingModel.Boundary))
            {
                return;
            }

            var isSelected = ReferenceEquals(drawingArgs.SelectedRenderingModel, renderingModel);
            _threePointsLineRenderer.Render(renderingModel.LineModel, isSelected, ref drawingArgs);
            _textShapeRenderer.Render(renderingModel.TextShape, ref drawingArgs);
        }
    }
}
