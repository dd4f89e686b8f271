/*
 * Draws the crosshair used while placing a drawing: a horizontal and a vertical guide line, each
 * with a dot, read from the chart context's active-anchor model. Nothing is drawn while that model
 * is not visible.
 */
using Mobile.ViewModels.Extensions;

namespace Mobile.Views.Drawings.DrawingCrosshair
{
    public class DrawingCrosshairRenderer
    {
        private readonly float _dotRadius;
        private readonly HorizontalLineRenderer _horizontalLineRenderer;
        private readonly VerticalLineRenderer _verticalLineRenderer;

        public DrawingCrosshairRenderer(IChartDimensions chartDimensions)
        {
            _horizontalLineRenderer = new HorizontalLineRenderer(chartDimensions);
            _verticalLineRenderer = new VerticalLineRenderer(chartDimensions);
            // The 12-unit dot radius is converted to pixels once here, and both line renderers use
            // it.
            _dotRadius = 12.ToPixelsFloat();
        }

        public void Render(ref DrawingsRendererArgs drawingArgs)
        {
            var activeDrawingAnchorsModel = drawingArgs.PanelContext.ChartContext.ActiveDrawingAnchorsModel;
            if (!activeDrawingAnchorsModel.IsVisible)
            {
                return;
            }

            _horizontalLineRenderer.Render(ref drawingArgs, activeDrawingAnchorsModel.HorizontalAnchorModel, _dotRadius);
            _verticalLineRenderer.Render(ref drawingArgs, activeDrawingAnchorsModel.VerticalAnchorModel, _dotRadius);
        }
    }
}
