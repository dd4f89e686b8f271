using Android.Content;
using Android.Graphics;
using Mobile.ViewModels.Chart.Context;

namespace Mobile.Droid.miriNex.Views.Chart.Indicators.Panels
{
    /// <summary>
    /// Base for views that draw indicator values over a panel: redraws when the panel's price
    /// transformation or the chart's time transformation changes (scroll, zoom, rescale), and hands
    /// the subclass the visible bar range with the index and value to pixel mappings.
    /// Listens only while attached to the window, so a removed view keeps no subscriptions.
    /// </summary>
    public abstract class IndicatorCanvasViewBase : ViewWithLogs, IPriceTransformationChangedListener, IDateTimeTransformationChangedListener
    {
        private IPanelContext _panelContext;
        private bool _isListening;

        protected IndicatorCanvasViewBase(Context context) : base(context)
        {
        }

        protected IPanelContext PanelContext
        {
            get => _panelContext;
            set
            {
                StopListening();
                _panelContext = value;

                if (IsAttachedToWindow)
                {
                    StartListening();
                }

                Invalidate();
            }
        }

        public void OnYTransformationChanged() => Invalidate();

        public void OnDateTimeTransformationChanged() => Invalidate();

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            StartListening();
        }

        protected override void OnDetachedFromWindow()
        {
            StopListening();
            base.OnDetachedFromWindow();
        }

        /// <summary>
        /// Subscribes the subclass to the changes of its own data, each raising Invalidate.
        /// </summary>
        protected abstract void SubscribeToData();

        protected abstract void UnsubscribeFromData();

        /// <summary>
        /// Draws the bars from startIndex to endIndex (both visible, startIndex &lt;= endIndex).
        /// </summary>
        protected abstract void DrawOnCanvas(Canvas canvas, int startIndex, int endIndex);

        protected float GetX(int index)
        {
            var chartContext = _panelContext.ChartContext;
            return (float)chartContext.DateTimeTransformationCalculator.GetPixelByIndex(chartContext.DateTimeTransformation, index);
        }

        protected float GetY(double value) => (float)_panelContext.YTransformation.GetPixelByPrice(value);

        protected sealed override void OnDraw(Canvas canvas)
        {
            base.OnDraw(canvas);

            var chartContext = _panelContext?.ChartContext;
            if (canvas == null || chartContext?.ViewPort == null || chartContext.DateTimeTransformation == null || _panelContext.YTransformation == null)
            {
                return;
            }

            var startIndex = System.Math.Max(0, chartContext.ViewPort.XCoordinate.Index);
            var endIndex = chartContext.ViewPort.MaxVisibleIndex;
            if (endIndex < startIndex)
            {
                return;
            }

            DrawOnCanvas(canvas, startIndex, endIndex);
        }

        private void StartListening()
        {
            if (_isListening || _panelContext == null)
            {
                return;
            }

            _panelContext.PriceTransformationChangedEvent.AddListener(this);
            _panelContext.ChartContext.DateTimeTransformationChangedEvent.AddListener(this);
            SubscribeToData();
            _isListening = true;
        }

        private void StopListening()
        {
            if (!_isListening)
            {
                return;
            }

            _panelContext.PriceTransformationChangedEvent.RemoveListener(this);
            _panelContext.ChartContext.DateTimeTransformationChangedEvent.RemoveListener(this);
            UnsubscribeFromData();
            _isListening = false;
        }
    }
}
