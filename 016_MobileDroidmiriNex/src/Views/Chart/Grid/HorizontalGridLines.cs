/*
 * Draws one full-width horizontal line for each value the panel view model returns from
 * GetHorizontalLines, placing each line at the y pixel its Y transformation gives for that value.
 * IsDrawAllowed holds drawing back until both the line values and the Y transformation exist.
 */
using Android.Content;
using Android.Graphics;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.Droid.miriNex.Views.Chart.Grid
{
    public class HorizontalGridLines : PanelSubView
    {
        private Color _strokeColor;

        public HorizontalGridLines(Context context, IAttributeSet attrs)
            : base(context, attrs)
        {
        }

        /// <summary>
        /// A get-only auto property with no initializer, so it stays false.
        /// </summary>
        protected override bool DrawInFlingMode { get; }

        protected override bool IsDrawAllowed
        {
            get
            {
                var yTransformation = PanelViewModel?.PanelContext.YTransformation;
                return PanelViewModel?.GetHorizontalLines() != null && yTransformation != null;
            }
        }


        public Color StrokeColor
        {
            get { return _strokeColor; }
            [UsedImplicitly]
            set
            {
                _strokeColor = value;
                // Invalidate makes the next draw fetch a paint for the new colour.
                Invalidate();
            }
        }

        protected override void DrawOnCanvas(Canvas canvas)
        {
            using (SystemTrace.Measure())
            {
                if (PanelViewModel == null) return;

                var transformation = PanelViewModel.PanelContext.YTransformation;
                var priceLineValues = PanelViewModel.GetHorizontalLines();

                var width = Width;
                // Each draw fetches a 1-pixel stroke paint from the shared cache, so a colour
                // change needs no paint bookkeeping here.
                var strokePaint = PaintCache.Instance.GetImmutableStrokePaint(StrokeColor, 1f);

                foreach (var priceValue in priceLineValues)
                {
                    var rawPixels = transformation.GetPixelByPrice(priceValue);
                    // Canvas coordinates are float, so the double pixel loses precision here but
                    // keeps its fraction.
                    var pixels = (float) rawPixels;
                    // The line runs from x 0 to the current view width at the same y.
                    canvas.DrawLine(0, pixels, width, pixels, strokePaint);
                }
            }
        }
    }
}
