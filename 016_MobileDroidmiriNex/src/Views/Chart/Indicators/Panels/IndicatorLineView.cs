/*
 * Renders one indicator output onto the chart canvas for the bar indexes passed to DrawOnCanvas,
 * inclusive at both ends. While subscribed through the SubscribeToData and UnsubscribeFromData
 * overrides, a full refresh of the data series, a single value change, or an update of the line's
 * settings invalidates the view, so the next draw reads fresh values. Each draw rebuilds the paint
 * from LineParameters and picks the histogram or the line routine by PlotType.
 */
using Android.Content;
using Android.Graphics;
using Common.Domain.DataSeries;
using Mobile.Droid.miriNex.Converters;
using Mobile.Droid.miriNex.Views.Chart.Drawings;
using Mobile.ViewModels.Chart.Panels.Indicators;
using PlotType = dorlaTor.API.PlotType;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Panels
{
    /// <summary>
    /// Draws one indicator output over the visible bars in its line's colour, width and dash: as a
    /// connected line that breaks at empty values, or as a histogram of bars from zero.
    /// </summary>
    public class IndicatorLineView : IndicatorCanvasViewBase
    {
        private readonly IIndicatorLineViewModel _lineViewModel;

        public IndicatorLineView(Context context, IIndicatorLineViewModel lineViewModel) : base(context)
        {
            _lineViewModel = lineViewModel;
            // The view takes the PanelContext of its line view model.
            PanelContext = lineViewModel.PanelContext;
        }

        protected override void SubscribeToData()
        {
            _lineViewModel.DataSeries.AllValuesChanged += OnAllValuesChanged;
            _lineViewModel.DataSeries.ValueChanged += OnValueChanged;
            _lineViewModel.Line.Updated += Invalidate;
        }

        protected override void UnsubscribeFromData()
        {
            _lineViewModel.DataSeries.AllValuesChanged -= OnAllValuesChanged;
            _lineViewModel.DataSeries.ValueChanged -= OnValueChanged;
            _lineViewModel.Line.Updated -= Invalidate;
        }

        private void OnAllValuesChanged(WritableDataSeries<double> dataSeries) => Invalidate();

        /// <summary>
        /// A single changed value still redraws the whole visible range; the index is not used.
        /// </summary>
        private void OnValueChanged(WritableDataSeries<double> dataSeries, int index) => Invalidate();

        protected override void DrawOnCanvas(Canvas canvas, int startIndex, int endIndex)
        {
            var line = _lineViewModel.Line;
            var dataSeries = _lineViewModel.DataSeries;
            // The paint is built anew on every draw, so a colour, width or dash change shows as
            // soon as Line.Updated invalidates the view.
            var paint = LineParametersConverter.Instance.Convert(line.LineParameters).CreateLinePaint(needAntiAlias: true);

            // Any plot type other than Histogram is drawn as a connected line.
            if (line.PlotType == PlotType.Histogram)
            {
                DrawHistogram(canvas, dataSeries, startIndex, endIndex, paint);
                return;
            }

            DrawLine(canvas, dataSeries, startIndex, endIndex, paint);
        }

        /// <summary>
        /// One point per bar with a value; an empty value ends the current piece, so gaps in the
        /// output stay gaps on screen.
        /// </summary>
        private void DrawLine(Canvas canvas, NumericDataSeries dataSeries, int startIndex, int endIndex, Paint paint)
        {
            var path = new Android.Graphics.Path();
            // Stays false until the first drawable bar and is reset after each empty one, so the
            // next good point opens a new subpath with MoveTo instead of joining across the gap.
            var isPieceStarted = false;

            for (var i = startIndex; i <= endIndex; i++)
            {
                var value = dataSeries[i];
                // Empty, NaN and infinite values all break the line. For example, values 1, NaN,
                // 3, 4 on bars 0 to 3 give a lone MoveTo at bar 0, which draws no segment, then
                // one piece from bar 2 to bar 3.
                if (dataSeries.IsEmpty(i) || double.IsNaN(value) || double.IsInfinity(value))
                {
                    isPieceStarted = false;
                    continue;
                }

                var x = GetX(i);
                var y = GetY(value);
                if (isPieceStarted)
                {
                    path.LineTo(x, y);
                }
                else
                {
                    path.MoveTo(x, y);
                    isPieceStarted = true;
                }
            }

            // The whole path is drawn once after the loop; if no bar was drawable, the path is
            // empty and nothing appears.
            canvas.DrawPath(path, paint);
        }

        private void DrawHistogram(Canvas canvas, NumericDataSeries dataSeries, int startIndex, int endIndex, Paint paint)
        {
            // Every bar starts at the y of value zero, so a value of 2 rises from the zero level
            // and a value of -2 hangs below it.
            var zeroY = GetY(0);

            for (var i = startIndex; i <= endIndex; i++)
            {
                var value = dataSeries[i];
                // The same empty, NaN and infinite values are skipped here, but bars are
                // independent, so no break state is needed.
                if (dataSeries.IsEmpty(i) || double.IsNaN(value) || double.IsInfinity(value))
                {
                    continue;
                }

                var x = GetX(i);
                // A vertical stroke at the bar's x, from the zero level to the value; its
                // thickness is the paint's stroke width.
                canvas.DrawLine(x, zeroY, x, GetY(value), paint);
            }
        }
    }
}
