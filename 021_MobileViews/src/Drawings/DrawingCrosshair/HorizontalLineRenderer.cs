/*
 * Draws a horizontal crosshair line through an anchor point, with a labelled rounded box over the
 * y-axis area on the right. The constructor converts every dimension from diu to pixels once.
 * Render measures the label, positions the box, draws dotted lines on both sides of the point
 * leaving a gap of holeRadius, and then fills, outlines and labels the box.
 */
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
    public class HorizontalLineRenderer
    {
        private readonly float _cornerRadius;
        private readonly float _horizontalPadding;
        private readonly float _leftOffset;
        private readonly float _textSize;
        private readonly float _verticalPadding;
        private readonly float _xAxisHeight;
        private readonly float _yAxisWidth;

        public HorizontalLineRenderer(IChartDimensions chartDimensions)
        {
            _cornerRadius = chartDimensions.AnchorCornerRadiusInDiu.ToPixels().ToFloat();
            _horizontalPadding = chartDimensions.AnchorHorizontalPaddingInDiu.ToPixels().ToFloat();
            _verticalPadding = chartDimensions.AnchorVerticalPaddingInDiu.ToPixels().ToFloat();
            _xAxisHeight = chartDimensions.XAxisHeightInDiu.ToPixels().ToFloat();
            _leftOffset = chartDimensions.AnchorLeftOffsetInDiu.ToPixels().ToFloat();
            _yAxisWidth = chartDimensions.YAxisWidthInDiu.ToPixels().ToFloat();
            _textSize = chartDimensions.AnchorTextSize.ToPixels().ToFloat();
        }

        public void Render(ref DrawingsRendererArgs drawingArgs, IHorizontalAnchorModel anchorModel, float holeRadius)
        {
            IPixelCanvas canvas = drawingArgs.PixelCanvas;
            Mobile.ViewModels.Chart.Colors.IChartColorConfiguration colorConfiguration = drawingArgs.ChartColorConfiguration;

            float xPixel = anchorModel.Coordinates.X.ToFloat();
            float yPixel = anchorModel.Coordinates.Y.ToFloat();

            // Nothing is drawn when there is no label, or when the point lies below the plot in
            // the x-axis band at the bottom.
            if (anchorModel.Text == null || yPixel > canvas.Height - _xAxisHeight) return;

            Color color = anchorModel.Color;

            float lineWidth = 1.ToPixels().ToFloat();
            // The crosshair line is a dotted, 1-pixel line without anti-aliasing. The box outline
            // uses the same colour and width but is solid.
            var lineOutlinePaint = new PaintKey(color, lineWidth, FillType.Stroke, antiAlias: false, lineType: LineType.Dot());
            var textOutlinePaint = new PaintKey(color, lineWidth, FillType.Stroke);
            var anchorFillPaint = new PaintKey(colorConfiguration.Background, fillType: FillType.Fill);
            var anchorTextPaint = new PaintKey(color, fillType: FillType.Fill, textSize: _textSize);

            // The text is measured with the paint that later draws it, so the box fits the
            // rendered label.
            Bounds textBounds = canvas.GetMaxTextBounds(anchorModel.Text, anchorTextPaint);
            Bounds anchorBounds = GetPriceAnchorBounds(yPixel, canvas.Width, ref textBounds);

            float xTextPosition = (anchorBounds.Left + _horizontalPadding).ToFloat();
            // The text is drawn at the line's y plus half the text height, which ties the label's
            // vertical position to the crosshair line.
            float yTextPosition = (yPixel + (textBounds.Height / 2)).ToFloat();

            
            // line to the left
            canvas.DrawLine(0, yPixel, xPixel - holeRadius, yPixel, lineOutlinePaint);

            // line to the right
            canvas.DrawLine(xPixel + holeRadius, yPixel, anchorBounds.Left.ToFloat(), yPixel, lineOutlinePaint);

            // The fill goes first so the outline is not painted over, and the text goes last so it
            // sits on top.
            canvas.DrawRoundRect(ref anchorBounds, _cornerRadius, anchorFillPaint);
            canvas.DrawRoundRect(ref anchorBounds, _cornerRadius, textOutlinePaint);
            canvas.DrawText(anchorModel.Text, xTextPosition, yTextPosition, anchorTextPaint);
        }

        private Bounds GetPriceAnchorBounds(float yPixel, float screenWidth, ref Bounds textBounds)
        {
            // For example, with a 1000-pixel width, a 120-pixel y-axis, an offset of 8, a 60x20
            // text, vertical padding of 4 and y = 300, the box runs from left 884, top 286 to
            // right 956, bottom 314.
            float left = screenWidth - _yAxisWidth + _leftOffset / 2;

            double top = yPixel - textBounds.Height / 2 - _verticalPadding;
            // The height is the text height plus padding above and below, centred on yPixel. The
            // width adds one and a half left offsets to the text width.
            double bottom = top + textBounds.Height + _verticalPadding * 2;
            double right = left + textBounds.Width + (_leftOffset * 1.5f);

            return Bounds.CreateByRectCoordinates(left, top, right, bottom);
        }
    }
}
