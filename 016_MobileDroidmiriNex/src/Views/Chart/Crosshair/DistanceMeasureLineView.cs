/*
 * Draws a dashed straight line between the primary and the measure crosshair points on one chart
 * panel. Setting the panel context moves the view's subscriptions from the old context to the new
 * one. A price transformation change or an update of either crosshair triggers Invalidate. OnDraw
 * then recomputes both endpoints from the current transformations, and draws nothing unless both
 * crosshairs are active and on this panel.
 */
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using JetBrains.Annotations;
using Mobile.Droid.miriNex.Services.Cache;
using Mobile.Droid.miriNex.Extensions;
using Mobile.Droid.miriNex.Views.Controls;
using Mobile.Domain.Chart.Crosshair;
using Mobile.ViewModels.Chart;
using Mobile.ViewModels.Chart.Context;
using Mobile.Views.Canvas;
using MvvmCross.Binding.Attributes;
using Path = Android.Graphics.Path;

namespace Mobile.Droid.miriNex.Views.Chart.Crosshair
{
    [Register("mirinex.DistanceMeasureLineView")]
    public class DistanceMeasureLineView : ViewWithMemoryTracking,
        IPriceTransformationChangedListener

    {
        /// <summary>
        /// Dash pattern used on every draw; together with Color it selects the stroke paint from
        /// the cache.
        /// </summary>
        private readonly LineType _lineType = LineType.Dash(6);
        private Color _color;
        private IPanelContext _panelContext;

        [MvxSetToNullAfterBinding]
        public IPanelContext PanelContext
        {
            get => _panelContext;
            [UsedImplicitly]
            set
            {
                // The old context must be unsubscribed before the field is overwritten, or the
                // view would stay registered on it and keep redrawing for its events.
                Unsubscribe(_panelContext);
                _panelContext = value;
                Subscribe(_panelContext);
                Invalidate();
            }
        }
        public Color Color
        {
            get => _color;
            [UsedImplicitly]
            set
            {
                // An equal color returns early, so no redraw is requested.
                if (_color == value)
                    return;

                _color = value;
                Invalidate();
            }
        }

        public DistanceMeasureLineView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        /// <summary>
        /// Called as the price transformation listener; the endpoints' y values depend on that
        /// transformation, so the line is redrawn.
        /// </summary>
        public void OnYTransformationChanged()
        {
            Invalidate();
        }

        private void Unsubscribe(IPanelContext panelContext)
        {
            if (panelContext == null)
                return;

            panelContext.PriceTransformationChangedEvent.RemoveListener(this);
            var crosshairToolModel = panelContext.ChartContext.CrosshairToolModel;

            crosshairToolModel.Prime.Updated -= Invalidate;
            crosshairToolModel.Measure.Updated -= Invalidate;
        }

        private void Subscribe(IPanelContext panelContext)
        {
            if (panelContext == null)
                return;

            panelContext.PriceTransformationChangedEvent.AddListener(this, true);
            var crosshairToolModel = panelContext.ChartContext.CrosshairToolModel;

            // Invalidate is passed as a method group, and Unsubscribe removes the same method
            // group, which detaches this handler.
            crosshairToolModel.Prime.Updated += Invalidate;
            crosshairToolModel.Measure.Updated += Invalidate;
        }

        protected override void OnDraw(Canvas canvas)
        {
            if (canvas == null || PanelContext == null)
                return;

            var yTransformation = PanelContext.YTransformation;
            var dateTimeTransformation = PanelContext.ChartContext.DateTimeTransformation;
            var dateTimeTransformationCalculator = PanelContext.ChartContext.DateTimeTransformationCalculator;
            var crosshairToolModel = PanelContext.ChartContext.CrosshairToolModel;

            if (!crosshairToolModel.Prime.IsActive || !crosshairToolModel.Measure.IsActive)
                return;

            var prime = crosshairToolModel.Prime;
            var measure = crosshairToolModel.Measure;

            // Both points must belong to this panel, since each price is mapped through this
            // panel's own y transformation.
            if (measure.PanelId != PanelContext.PanelId || prime.PanelId != PanelContext.PanelId)
                return;

            // X comes from the bar index through the chart's date-time transformation, and y comes
            // from the price through the panel's transformation.
            var primeX = dateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransformation, prime.XIndex);
            var measureX = dateTimeTransformationCalculator.GetPixelByIndex(dateTimeTransformation, measure.XIndex);

            var primeY = yTransformation.GetPixelByPrice(prime.Price);
            var measureY = yTransformation.GetPixelByPrice(measure.Price);

            var paint = PaintCacheStrokeExtensions.GetImmutableStrokePaint(PaintCache.Instance, Color, _lineType);
            var path = new Path();

            path.MoveTo((float) primeX, (float) primeY);
            path.LineTo((float) measureX, (float)measureY);

            canvas.DrawPath(path, paint);
        }
    }
}
