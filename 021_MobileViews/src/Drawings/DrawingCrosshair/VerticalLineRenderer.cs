/*
 * Draws a vertical crosshair line through an anchor point, with a labelled rounded box in the
 * x-axis band at the bottom. The constructor converts every dimension from diu to pixels once.
 * Render measures the label, places the box below the plot, draws dotted lines above and below the
 * point leaving a gap of holeRadius, and then fills, outlines and labels the box.
 */
using System;
using Core.Framework.Extension.Chart;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.NewDrawings.AxisAnchors;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Geometry;
using Mobile.Views.Canvas;
using Mobile.Views.Extensions;

namespace Mobile.Views.Drawings.DrawingCrosshair
{
    public class VerticalLineRenderer
    {
        private readonly float _cornerRadius;
        private readonly float _horizontalPadding;
        private readonly float _textSize;
        private readonly float _topOffset;
        private readonly float _verticalPadding;
        private readonly float _xAxisHeight;
        private readonly float _yAxisWidth;

        public VerticalLineRenderer(IChartDimensions chartDimensions)
        {
            _cornerRadius = chartDimensions.AnchorCornerRadiusInDiu.ToPixels().ToFloat();
            _horizontalPadding = chartDimensions.AnchorHorizontalPaddingInDiu.ToPixels().ToFloat();
            _verticalPadding = chartDimensions.AnchorVerticalPaddingInDiu.ToPixels().ToFloat();
            _xAxisHeight = chartDimensions.XAxisHeightInDiu.ToPixels().ToFloat();
            _yAxisWidth = chartDimensions.YAxisWidthInDiu.ToPixels().ToFloat();
            _topOffset = chartDimensions.AnchorTopOffsetInDiu.ToPixels().ToFloat();
            _textSize = chartDimensions.AnchorTextSize.ToPixels().ToFloat();
        }

        public void Render(ref DrawingsRendererArgs drawingArgs, IVerticalAnchorModel anchorModel, float holeRadius)
        {
            IPixelCanvas canvas = drawingArgs.PixelCanvas;
            Mobile.ViewModels.Chart.Colors.IChartColorConfiguration colorConfiguration = drawingArgs.ChartColorConfiguration;

            float xPixel = anchorModel.Coordinates.X.ToFloat();
            float yPixel = anchorModel.Coordinates.Y.ToFloat();

            // Nothing is drawn when there is no label, or when the point lies right of the plot in
            // the y-axis band.
            if (anchorModel.Text == null || xPixel > canvas.Width - _yAxisWidth) return;

            Color color = anchorModel.Color;

            float lineWidth = 1.ToPixels().ToFloat();
            // The crosshair line is a dotted, 1-pixel line without anti-aliasing. The box outline
            // uses the same colour and width but is solid.
            var lineOutlinePaint = new PaintKey(color, lineWidth, FillType.Stroke, antiAlias: false, lineType: LineType.Dot());
            var textOutlinePaint = new PaintKey(color, lineWidth, FillType.Stroke);
            var anchorFillPaint = new PaintKey(colorConfiguration.Background, fillType: FillType.Fill);
            var textPaint = new PaintKey(color, fillType: FillType.Fill, textSize: _textSize);

            // The text is measured with the paint that later draws it, so the box fits the
            // rendered label.
            Bounds textBounds = canvas.GetMaxTextBounds(anchorModel.Text, textPaint);
            Bounds anchorBounds = GetVerticalAnchorBounds(xPixel, canvas.Height, textBounds);

            double xTextPosition = anchorBounds.Left + _horizontalPadding;
            // Puts the text's y one text height below the top padding, which is the lower edge of
            // the box's text area.
            double yTextPosition = anchorBounds.Top + _verticalPadding + textBounds.Height;

            // line to the top
            canvas.DrawLine(xPixel, 0, xPixel, yPixel - holeRadius, lineOutlinePaint);

            // line to the bottom
            canvas.DrawLine(xPixel, yPixel + holeRadius, xPixel, anchorBounds.Top.ToFloat(), lineOutlinePaint);

            // The fill goes first so the outline is not painted over, and the text goes last so it
            // sits on top.
            canvas.DrawRoundRect(ref anchorBounds, _cornerRadius, anchorFillPaint);
            canvas.DrawRoundRect(ref anchorBounds, _cornerRadius, textOutlinePaint);
            canvas.DrawText(anchorModel.Text, xTextPosition.ToFloat(), yTextPosition.ToFloat(), textPaint);
        }

        private Bounds GetVerticalAnchorBounds(float xPixel, float height, Bounds textBounds)
        {
            // Starts half a text width left of the line and is clamped at 0. For example, x = 20
            // with an 80-pixel-wide text gives left 0 instead of -20.
            double left = Math.Max(0, xPixel - textBounds.Width / 2);

            // The box's top sits topOffset below the plot's lower edge. With a height of 800, an
            // x-axis height of 40 and an offset of 5, that is 765.
            float top = height - _xAxisHeight + _topOffset;
            double bottom = top + textBounds.Height + _verticalPadding * 2;
            // For example, a 80x20 text with horizontal padding 6 and vertical padding 4 at left
            // 10 gives right 102 and bottom 793.
            double right = left + textBounds.Width + _horizontalPadding * 2;

            return Bounds.CreateByRectCoordinates(left, top, right, bottom);
        }
    }
}
