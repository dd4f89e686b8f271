/*
 * Converts drawing points between chart values and pixel positions for one chart panel. The
 * panel's price transformation maps the vertical axis and the chart's date-time transformation
 * maps the horizontal axis. Changes to either transformation are forwarded as
 * TransformationsChanged, but only while the provider is ready. Readiness comes from the UI-thread
 * data manager: history must be loaded and at least one record present.
 */
using System;
using Common.Domain.Application.Ready;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Drawings;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Drawings;

namespace Mobile.ViewModels.Chart.NewDrawings
{
    [Export(InstanceKind.PerDependency, "Chart", typeof (IUIThreadTransformationsProvider))]
    public class UIThreadTransformationsProvider : ReadyStatusProviderBase, IUIThreadTransformationsProvider, IPriceTransformationChangedListener, IDateTimeTransformationChangedListener
    {
        private readonly IPanelContext _panelContext;

        public UIThreadTransformationsProvider(IPanelContext panelContext) : base(ThreadKind.UI)
        {
            _panelContext = panelContext;

            RecalculateIsReady();
            _panelContext.PriceTransformationChangedEvent.AddListener(this, true);
            _panelContext.ChartContext.DateTimeTransformationChangedEvent.AddListener(this, true);
            _panelContext.ChartContext.UIThreadDataManager.IsHistoryLoadedChanged += UIThreadDataManagerOnIsHistoryLoadedChanged;
        }

        private IYTransformation YTransformation => _panelContext.YTransformation;

        private IDateTimeTransformation DateTimeTransformation => _panelContext.ChartContext.DateTimeTransformation;

        public void OnDateTimeTransformationChanged()
        {
            // Changes that arrive before the data is ready are not forwarded.
            if (IsReady) TransformationsChanged.Raise();
        }

        public void OnYTransformationChanged()
        {
            if (IsReady) TransformationsChanged.Raise();
        }

        public PixelCoordinates GetPixelCoordinates(IPoint point)
        {
            // A point without a date or price is converted using the default value, and a missing
            // x pixel is replaced by the default value as well.
            var xPixel = _panelContext.ChartContext.DateTimeTransformationCalculator.GetAbsolutePixelByDateTime(
                DateTimeTransformation, point.DateTime.GetValueOrDefault());
            var yPixel = YTransformation.GetPixelByPrice(point.Price.GetValueOrDefault());
            return PixelCoordinates.Create(xPixel.GetValueOrDefault(), yPixel);
        }

        public IPoint GetPoint(PixelCoordinates pixelCoordinates)
        {
            var dateTime = _panelContext.ChartContext.DateTimeTransformationCalculator.GetAbsoluteDateTimeByPixel(
                DateTimeTransformation,
                pixelCoordinates.X);

            // Inverse of GetPixelCoordinates: the same calculator turns the x pixel into a date,
            // and the y pixel becomes the price.
            return new Point(YTransformation.GetPriceByPixel(pixelCoordinates.Y), dateTime);
        }

        public event Action TransformationsChanged;

        private void UIThreadDataManagerOnIsHistoryLoadedChanged() => RecalculateIsReady();

        /// <summary>
        /// Re-evaluated only at construction and when IsHistoryLoadedChanged fires, so a change in
        /// RecordCount alone does not update IsReady here.
        /// </summary>
        private void RecalculateIsReady()
        {
            IsReady = _panelContext.ChartContext.UIThreadDataManager.IsHistoryLoaded &&
                      _panelContext.ChartContext.UIThreadDataManager.RecordCount > 0;
        }

        public void Dispose()
        {
            _panelContext.PriceTransformationChangedEvent.RemoveListener(this);
            _panelContext.ChartContext.DateTimeTransformationChangedEvent.RemoveListener(this);
            _panelContext.ChartContext.UIThreadDataManager.IsHistoryLoadedChanged -= UIThreadDataManagerOnIsHistoryLoadedChanged;
        }
    }
}
