/*
 * Draws a marker dot only when its drawing is selected or the dot itself is active. An active dot
 * is handed to the active-dot renderer and takes precedence. A dot that is only selected is drawn
 * as a filled, anti-aliased circle of fixed radius in the shape's colour.
 */
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.Views.Extensions;
using Mobile.ViewModels.Extensions;

namespace Mobile.Views.Drawings.ShapeRenderers
{
    public class DotShapeRenderer : IDotShapeRenderer
    {
        private const int SelectedDotRadiusInDiu = 3;
        private readonly IActiveDotRenderer _activeDotRenderer;
        private readonly float _selectedDotRadiusInPixels;

        public DotShapeRenderer(IActiveDotRenderer activeDotRenderer)
        {
            // The 3-unit radius is converted to pixels once per renderer, not on every draw.
            _selectedDotRadiusInPixels = SelectedDotRadiusInDiu.ToPixelsFloat();
            _activeDotRenderer = activeDotRenderer;
        }

        public void Render(IDotShape shape, ref DrawingsRendererArgs drawingArgs, bool isSelected, bool isActive)
        {
            if (!isSelected && !isActive)
            {
                return;
            }

            var canvas = drawingArgs.PixelCanvas;

            var point = shape.PixelCoordinates;

            if (isActive)
            {
                _activeDotRenderer.Render(ref drawingArgs, point, shape.Color);
            }
            else
            {
                var paintKey = new Canvas.PaintKey(shape.Color, 0, Canvas.FillType.Fill, antiAlias: true);

                canvas.DrawCircle(point, _selectedDotRadiusInPixels, paintKey);
            }
        }
    }
}
