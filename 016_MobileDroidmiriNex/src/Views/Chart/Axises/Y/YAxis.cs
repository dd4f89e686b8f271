/*
 * Draws the price scale of a chart panel. For each horizontal-line price supplied by the panel
 * view model, it draws a short tick at the left edge and the price label beside it. Pixel
 * positions come from the panel's Y transformation, and labels are formatted with ScalePrecision
 * digits after the decimal point. Drawing is allowed only when the view model returns a non-null
 * line list, and nothing is drawn while the chart has no records.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Infrastructure;
using Mobile.Droid.miriNex.Services.Cache;

namespace Mobile.Droid.miriNex.Views.Chart.Axises.Y
{
    public class YAxis : PanelSubView
    {
        private readonly float _leftOffset;
        private readonly float _lineLength;
        private readonly float _textSize;
        protected override bool DrawInFlingMode { get; } = true;

        public YAxis(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            // Dimensions come from the application-wide resources rather than the view's context;
            // if those are null, the sizes stay 0.
            Resources resources = ApplicationContext.Instance.Resources;
            if (resources != null)
            {
                _textSize = resources.GetDimension(Resource.Dimension.y_axis_text_size);
                _lineLength = resources.GetDimension(Resource.Dimension.y_axis_line_length);
                _leftOffset = resources.GetDimension(Resource.Dimension.y_axis_left_offset);
            }
        }

        private Color _labelForeground;
        private int _scalePrecision;
        private Color _separatorStroke;

        protected override bool IsDrawAllowed => PanelViewModel?.GetHorizontalLines() != null;

        public int ScalePrecision
        {
            get => _scalePrecision;
            set
            {
                _scalePrecision = value;
                Invalidate();
            }
        }

        public Color SeparatorStroke
        {
            get => _separatorStroke;
            [UsedImplicitly]
            set
            {
                _separatorStroke = value;
                Invalidate();
            }
        }

        public Color LabelForeground
        {
            get => _labelForeground;
            [UsedImplicitly]
            set
            {
                _labelForeground = value;
                Invalidate();
            }
        }

        protected override void DrawOnCanvas(Canvas canvas)
        {
            if (PanelViewModel == null)
            {
                return;
            }

            var pricesLines = PanelViewModel.GetHorizontalLines();
            var yTransformation = PanelViewModel.PanelContext.YTransformation;

            if (PanelViewModel.ChartContext.UIThreadDataManager.RecordCount== 0)
            {
                return;
            }

            int precision = ScalePrecision;
            // Precision 2 gives the format "f2", so 1.5 is shown as "1.50".
            string format = "f" + precision;

            Paint stroke = PaintCache.Instance.GetImmutableStrokePaint(SeparatorStroke);
            Paint labelPaint = PaintCache.Instance.GetImmutableTextPaint(LabelForeground);

            foreach (var price in pricesLines)
            {
                float yPixel = (float)yTransformation.GetPixelByPrice(price);
                // Moves the baseline down by 0.3 of the text size so the text sits roughly centred
                // on the tick; with a text size of 30, the label baseline is 9 pixels below the
                // line.
                float yPixelWithOffset = (float) (yPixel + _textSize * 0.3);

                canvas.DrawText(price.ToString(format), _leftOffset, yPixelWithOffset, labelPaint);
                canvas.DrawLine(0, yPixel, _lineLength, yPixel, stroke);
            }
        }

        ~YAxis()
        {
        }
    }
}
