using System;
using Android.Content;
using Android.Graphics;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.ViewModels.Chart.Panels.Indicators.Ichimoku;
using Mobile.Views.Canvas;
using PclColor = Core.Framework.Extension.System.Color;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Panels
{
    /// <summary>
    /// Fills the Ichimoku cloud between Senkou Span A and B: each half fills the bars where its top
    /// line is above its low line, in the top line's colour made translucent, so the cloud shows
    /// which span leads.
    /// </summary>
    public class IchimokuCloudsView : IndicatorCanvasViewBase
    {
        /// <summary>
        /// Alpha of the fill, out of 255.
        /// </summary>
        private const byte CloudAlpha = 0x40;

        private readonly IIchimokuCloudsViewModel _cloudsViewModel;

        public IchimokuCloudsView(Context context, IIchimokuCloudsViewModel cloudsViewModel) : base(context)
        {
            _cloudsViewModel = cloudsViewModel;
            PanelContext = cloudsViewModel.SenkouSpanAClouds.TopLine.PanelContext;
        }

        protected override void SubscribeToData()
        {
            _cloudsViewModel.SenkouSpanAClouds.AllValueChanged += OnAllValueChanged;
            _cloudsViewModel.SenkouSpanBClouds.AllValueChanged += OnAllValueChanged;
        }

        protected override void UnsubscribeFromData()
        {
            _cloudsViewModel.SenkouSpanAClouds.AllValueChanged -= OnAllValueChanged;
            _cloudsViewModel.SenkouSpanBClouds.AllValueChanged -= OnAllValueChanged;
        }

        private void OnAllValueChanged(object sender, EventArgs e) => Invalidate();

        protected override void DrawOnCanvas(Canvas canvas, int startIndex, int endIndex)
        {
            DrawHalf(canvas, _cloudsViewModel.SenkouSpanAClouds, startIndex, endIndex);
            DrawHalf(canvas, _cloudsViewModel.SenkouSpanBClouds, startIndex, endIndex);
        }

        /// <summary>
        /// Each bar-to-bar segment where the top line is at or above the low line at both ends is
        /// filled as a quadrilateral; where the lines cross, the part up to the crossing is filled.
        /// </summary>
        private void DrawHalf(Canvas canvas, IIchimokuCloudsHalfViewModel half, int startIndex, int endIndex)
        {
            var top = half.TopLine.DataSeries;
            var low = half.LowLine.DataSeries;
            var color = half.TopLine.Line.LineParameters.Color;
            var paint = PaintCache.Instance.GetImmutablePaint(new PaintKey(PclColor.FromArgb(CloudAlpha, color.R, color.G, color.B), 0, FillType.Fill));
            var path = new Android.Graphics.Path();

            for (var i = startIndex; i < endIndex; i++)
            {
                double top0 = top[i], low0 = low[i], top1 = top[i + 1], low1 = low[i + 1];
                if (!IsValue(top0) || !IsValue(low0) || !IsValue(top1) || !IsValue(low1))
                {
                    continue;
                }

                var difference0 = top0 - low0;
                var difference1 = top1 - low1;
                if (difference0 < 0 && difference1 < 0)
                {
                    continue;
                }

                float x0 = GetX(i), x1 = GetX(i + 1);
                if (difference0 >= 0 && difference1 >= 0)
                {
                    path.MoveTo(x0, GetY(top0));
                    path.LineTo(x1, GetY(top1));
                    path.LineTo(x1, GetY(low1));
                    path.LineTo(x0, GetY(low0));
                    path.Close();
                    continue;
                }

                // The lines cross inside the segment: only the triangle on the top line's side is
                // this half's.
                var crossShare = difference0 / (difference0 - difference1);
                var crossX = (float)(x0 + (x1 - x0) * crossShare);
                var crossY = GetY(top0 + (top1 - top0) * crossShare);
                if (difference0 >= 0)
                {
                    path.MoveTo(x0, GetY(top0));
                    path.LineTo(crossX, crossY);
                    path.LineTo(x0, GetY(low0));
                }
                else
                {
                    path.MoveTo(crossX, crossY);
                    path.LineTo(x1, GetY(top1));
                    path.LineTo(x1, GetY(low1));
                }

                path.Close();
            }

            canvas.DrawPath(path, paint);
        }

        private static bool IsValue(double value) => !double.IsNaN(value) && !double.IsInfinity(value);
    }
}
