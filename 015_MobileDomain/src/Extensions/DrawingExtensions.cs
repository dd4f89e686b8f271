/*
 * Copies a drawing's color, line width and dash into a new LineParameters value.
 */
using Mobile.Domain.Chart;
using Mobile.Domain.Drawings;

namespace Mobile.Domain.Extensions
{
    public static class DrawingExtensions
    {
        public static LineParameters ToLineParameters(this IMainThreadDrawing drawing)
        {
            return new LineParameters(drawing.Color, drawing.LineWidth, drawing.LineDash);
        }
    }
}
