/*
 * Draws a line shape, optionally extended as a ray to the canvas edge on either side, with a wide
 * translucent aura underneath when selected. Extending a side replaces that endpoint with the
 * point where the line meets a canvas border. The aura is drawn first, so the actual stroke, built
 * from the shape's colour, width and dash, lies on top of it.
 */
using System;
using Mobile.ViewModels.Chart.NewDrawings.Shapes;
using Mobile.ViewModels.Geometry;
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Extensions;
using Mobile.Domain.Chart;
using Mobile.Domain.Geometry;
using Core.Framework.Extension;
using Line = Mobile.ViewModels.Geometry.Line;
using Mobile.Views.Canvas;
using Mobile.Views.Extensions;

namespace Mobile.Views.Drawings.ShapeRenderers
{
    public class LineShapeRenderer : ILineShapeRenderer
    {
        private const int AuraWidthInDiu = 21;
        /// <summary>
        /// Static, so the aura width is converted to pixels once and shared by every instance.
        /// </summary>
        private static readonly float _auraWidthInPixels = AuraWidthInDiu.ToPixelsFloat();
        /// <summary>
        /// Alpha byte (77 of 255) applied to the line colour to make the aura translucent.
        /// </summary>
        private const byte LineAuraAlpha = 77;

        public void Render(ILineShape shape, ref DrawingsRendererArgs drawingArgs, bool isSelected)
        {
            var startPixelCoordinates = shape.StartPixelCoordinates;
            var endPixelCoordinates = shape.EndPixelCoordinates;
            var canvas = drawingArgs.PixelCanvas;

            if (shape.ExtendInfinitelyToRight)
            {
                // The ray runs from start through end. If no border intersection is found, the
                // original end is kept.
                var extendedEndPixelCoordinates = CalculateRayEndPixelCoordinates(startPixelCoordinates, endPixelCoordinates, canvas);

                if (extendedEndPixelCoordinates.HasValue)
                {
                    endPixelCoordinates = extendedEndPixelCoordinates.Value;
                }
            }

            if (shape.ExtendInfinitelyToLeft)
            {
                // The arguments are swapped so the ray runs backwards past the start. The end used
                // here may already be the extended one, but it lies on the same line, so the
                // direction does not change.
                var extendedStartPixelCoordinates = CalculateRayEndPixelCoordinates(endPixelCoordinates, startPixelCoordinates, canvas);

                if (extendedStartPixelCoordinates.HasValue)
                {
                    startPixelCoordinates = extendedStartPixelCoordinates.Value;
                }
            }

            if (isSelected)
            {
                var auraPaint = CreateAuraPaint(shape.LineParameters);

                canvas.DrawLine(
                    (float)startPixelCoordinates.X,
                    (float)startPixelCoordinates.Y,
                    (float)endPixelCoordinates.X,
                    (float)endPixelCoordinates.Y,
                    in auraPaint);
            }

            var linePaint = CreateLinePaint(shape.LineParameters);

            // The stroke is drawn as a two-point path; its dash value decides solid or dashed.
            canvas.DrawPath(new[] { startPixelCoordinates.ToPointF(), endPixelCoordinates.ToPointF() }, in linePaint);
        }

        /// <summary>
        /// Finds where the line through start and end meets the canvas edge. The sign of mainLine.A
        /// picks one horizontal edge: the top (y 0) when A is non-negative, otherwise the bottom
        /// (canvas height). The sign of mainLine.B picks one vertical edge: the right (canvas
        /// width) when B is non-negative, otherwise the left (x 0). The line is then intersected
        /// with both chosen edges.
        /// </summary>
        private static PixelCoordinates? CalculateRayEndPixelCoordinates(PixelCoordinates start, PixelCoordinates end, Canvas.IPixelCanvas canvas)
        {
            var mainLine = new Line(start, end);
            var useTopBorder = mainLine.A >= 0;
            var useRightBorder = mainLine.B >= 0;

            var horizontalBorderLine = useTopBorder
                ? new Line(PixelCoordinates.Create(0, 0),
                           PixelCoordinates.Create(canvas.Width, 0))
                : new Line(PixelCoordinates.Create(0, canvas.Height),
                           PixelCoordinates.Create(canvas.Width, canvas.Height));

            var verticalBorderLine = useRightBorder
                ? new Line(PixelCoordinates.Create(canvas.Width, 0),
                           PixelCoordinates.Create(canvas.Width, canvas.Height))
                : new Line(PixelCoordinates.Create(0, 0),
                           PixelCoordinates.Create(0, canvas.Height));

            var horizontalIntersectionPoint = LineMath.CalculateLinesCrossPoint(mainLine, horizontalBorderLine);
            var verticalIntersectionPoint = LineMath.CalculateLinesCrossPoint(mainLine, verticalBorderLine);

            // Returns null when the line crosses neither chosen edge; the caller then keeps its
            // original endpoint.
            if (!horizontalIntersectionPoint.HasValue && !verticalIntersectionPoint.HasValue)
            {
                return null;
            }

            if (!horizontalIntersectionPoint.HasValue)
            {
                return verticalIntersectionPoint;
            }

            if (!verticalIntersectionPoint.HasValue)
            {
                return horizontalIntersectionPoint;
            }

            // When both points exist, the one with the smaller |X|+|Y| is returned, and ties go to
            // the vertical edge. For example, a horizontal hit at (100, 0) scores 100 and a
            // vertical hit at (800, 300) scores 1100, so (100, 0) is returned.
            var horizontalPixelCoordinatesLength = Math.Abs(horizontalIntersectionPoint.Value.X) +
                                                   Math.Abs(horizontalIntersectionPoint.Value.Y);
            var verticalPixelCoordinatesLength = Math.Abs(verticalIntersectionPoint.Value.X) +
                                                 Math.Abs(verticalIntersectionPoint.Value.Y);

            if (!(horizontalPixelCoordinatesLength < verticalPixelCoordinatesLength))
            {
                return verticalIntersectionPoint;
            }

            return horizontalIntersectionPoint;
        }

        private static PaintKey CreateLinePaint(LineParameters lineParameters)
        {
            var lineType = GetLineType(lineParameters.Dash);

            return new PaintKey(
                lineParameters.Color,
                (float)lineParameters.WidthInDiu.ToPixels(),
                FillType.Stroke,
                antiAlias: true,
                lineType: lineType);
        }

        private static LineType? GetLineType(int dash)
        {
            // Dash 0 gives no dash pattern, so the stroke is solid.
            if (dash == 0)
            {
                return null;
            }

            return LineType.Dash(dash);
        }

        private static PaintKey CreateAuraPaint(LineParameters lineParameters)
        {
            var auraColor = lineParameters.Color.WithAlpha(LineAuraAlpha);

            // Round caps make the aura reach a little past both line ends.
            return new PaintKey(auraColor, _auraWidthInPixels, FillType.Stroke, antiAlias: true, cap: Cap.Round);
        }
    }
}
