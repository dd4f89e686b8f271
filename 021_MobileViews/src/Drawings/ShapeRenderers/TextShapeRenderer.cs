/*
 * Draws a text label at an anchor point, skipping text that is hidden or blank. It measures the
 * string with a paint at the chart's anchor text size. It then shifts the anchor by the measured
 * size and the shape's offset, according to the horizontal and vertical alignment, and draws the
 * text there.
 */
using System;
using Core.Framework.Extension;
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Chart;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Geometry;
using Mobile.Domain.Geometry;

namespace Mobile.Views.Drawings.ShapeRenderers
{
    public class TextShapeRenderer : ITextShapeRenderer
    {
        private readonly float _textSize;

        public TextShapeRenderer(IChartDimensions chartDimensions)
        {
            // The anchor text size is read and converted once here, and the renderer keeps that
            // value.
            _textSize = chartDimensions.AnchorTextSize.ToPixels().ToFloat();
        }

        public void Render(ITextShape shape, ref DrawingsRendererArgs drawingArgs)
        {
            if (!shape.IsVisible || string.IsNullOrWhiteSpace(shape.Text))
            {
                return;
            }

            var canvas = drawingArgs.PixelCanvas;
            var paintKey = new Canvas.PaintKey(shape.Color, strokeWidth: 0, Canvas.FillType.Fill, antiAlias: true, textSize: _textSize);
            // Bounds are measured with the same paint used for drawing, so the alignment matches
            // the rendered size.
            var textBounds = canvas.GetMaxTextBounds(shape.Text, paintKey);
            var pixelPoint = CalculateCoordinates(shape, ref textBounds);

            canvas.DrawText(shape.Text, pixelPoint.X.ToFloat(), pixelPoint.Y.ToFloat(), paintKey);
        }

        /// <summary>
        /// Turns the anchor point into the text baseline origin. Left and Right place the text
        /// beside the anchor with the offset as a gap, and Above and Below do the same vertically.
        /// </summary>
        private static PixelCoordinates CalculateCoordinates(ITextShape shape, ref Bounds textBounds)
        {
            var x = shape.PixelCoordinates.X;
            var y = shape.PixelCoordinates.Y;

            // Example with anchor (100, 50), text 40 wide and 10 high, and offset 5: Left gives x
            // 55, Right gives x 105, and Center gives x 80.
            switch (shape.HorizontalAlignment)
            {
                case TextShapeHorizontalAlignment.Center:
                    x -= textBounds.Width / 2;
                    break;
                case TextShapeHorizontalAlignment.Left:
                    x -= textBounds.Width + shape.OffsetRadiusInPixels;
                    break;
                case TextShapeHorizontalAlignment.Right:
                    x += shape.OffsetRadiusInPixels;
                    break;
                default:
                    // Any horizontal alignment other than the three handled ones throws instead of
                    // being drawn.
                    throw new ArgumentOutOfRangeException();
            }

            // Y works as the text baseline, since text extends upward from it. Center adds half
            // the height, and Below adds the full height plus the offset. Above only subtracts the
            // offset. With the example above, Below gives y 65 and Above gives y 45.
            switch (shape.VerticalAlignment)
            {
                case TextShapeVerticalAlignment.Center:
                    y += textBounds.Height / 2;
                    break;
                case TextShapeVerticalAlignment.Below:
                    y += textBounds.Height + shape.OffsetRadiusInPixels;
                    break;
                case TextShapeVerticalAlignment.Above:
                    y -= shape.OffsetRadiusInPixels;
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            return PixelCoordinates.Create(x, y);
        }
    }
}
