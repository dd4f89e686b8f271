/*
 * Drives one crosshair on one chart panel. While active, it turns a touch position in pixels into
 * a chart point and pulls the price toward nearby bar values through the magnetic service. It then
 * writes the bar index and price into a crosshair model that the chart's panels share. Price and
 * date-time value sources built from that model feed a price-line view model and a date-time view
 * model for display. Activate must run before SetDesiredChartPoint has any effect. Deactivate
 * clears the model and disposes the price line.
 */
using System;
using Common.Domain;
using Common.Domain.ValueSources;
using Common.ViewModels.ValueSources;
using Core.Container;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Chart.Crosshair;
using Mobile.Domain.Geometry;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Crosshair.Magnetic;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Extensions;
using Mobile.ViewModels.Chart.Panels.Lines;
using Mobile.ViewModels.Chart.Panels.Lines.PriceLine;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Extensions;

namespace Mobile.ViewModels.Chart.Crosshair
{
    public sealed class CrosshairPanelViewModel : ViewModel, ICrosshairPanelViewModel
    {
        private readonly ICrosshairModel _crosshairModel;
        /// <summary>
        /// Both value sources are created here by the value source factory and owned by this
        /// instance, so Dispose releases them. Each one subscribes to the crosshair model's Updated
        /// event.
        /// </summary>
        private readonly IDisposableValueSource<DateTime?> _dateTimeValueSource;
        /// <summary>
        /// Built per panel context, so snapping uses this panel's bar data, the chart's plot type
        /// and this panel's scale precision.
        /// </summary>
        private readonly IMagneticChartPriceCalculationService _magneticChartPriceCalculationService;
        private readonly IPanelContext _panelContext;
        private readonly IUIThreadPriceLineViewModelFactory _priceLineViewModelFactory;
        private readonly IDisposableValueSource<double?> _priceValueSource;
        private bool _isActive;
        /// <summary>
        /// Replaced on each Activate; Deactivate disposes it but keeps the reference.
        /// </summary>
        private IUIThreadPriceLineViewModel _iuiThreadPriceLineViewModel;

        public CrosshairPanelViewModel(
            ICrosshairModel crosshairModel,
            IPanelContext panelContext,
            IUIThreadPriceLineViewModelFactory priceLineViewModelFactory,
            IFactory<IPanelContext, IMagneticChartPriceCalculationService> magneticChartPriceCalculationServiceFactory,
            ICrosshairValueSourceFactory valueSourceFactory)
        {
            _crosshairModel = crosshairModel;
            _panelContext = panelContext;
            ChartContext = _panelContext.ChartContext;
            _priceLineViewModelFactory = priceLineViewModelFactory;
            // The price source yields null while the model was last set on another panel, so only
            // the panel under the finger shows a crosshair price.
            _priceValueSource = valueSourceFactory.CreatePriceValueSource(_crosshairModel, _panelContext);
            _dateTimeValueSource = valueSourceFactory.CreateDateTimeValueSource(_crosshairModel, ChartContext);
            _magneticChartPriceCalculationService = magneticChartPriceCalculationServiceFactory.Create(panelContext);
            ScalePrecisionValueSource = panelContext.ScalePrecisionValueSource;
            // The date is not filtered by panel, so every panel shows it while the model is
            // active.
            DateTimeViewModel = _dateTimeValueSource.ToUIThreadViewModel();
            ColorsViewModel = ChartContext.ColorsViewModel;
        }

        public IUIThreadPriceLineViewModel UIThreadPriceLineViewModel
        {
            get => _iuiThreadPriceLineViewModel;
            private set
            {
                _iuiThreadPriceLineViewModel = value;
                RaisePropertyChanged(nameof(UIThreadPriceLineViewModel));
            }
        }

        public bool IsActive
        {
            get => _isActive;
            private set
            {
                // The equality check keeps a repeated assignment from raising PropertyChanged.
                if (_isActive == value)
                    return;

                _isActive = value;
                RaisePropertyChanged(nameof(IsActive));
            }
        }

        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }
        public IValueSourceViewModel<DateTime?> DateTimeViewModel { get; }
        /// <summary>
        /// ChartPoint and PixelCoordinates change only at the end of a successful
        /// SetDesiredChartPoint, and they do not raise PropertyChanged.
        /// </summary>
        public ChartPoint? ChartPoint { get; private set; }
        public PixelCoordinates? PixelCoordinates { get; private set; }
        public IChartContext ChartContext { get; }

        public void SetDesiredChartPoint(PixelCoordinates pixelCoordinates)
        {
            if (!IsActive)
                return;

            // Null means the pixel has no chart point in this panel; the touch is then dropped and
            // nothing changes.
            var nullableChartPoint = _panelContext.GetChartPoint(pixelCoordinates);

            if (nullableChartPoint is null)
                return;

            var chartPoint = nullableChartPoint.Value;

            // Example: with a line plot, a raw price of 100.4 and a close of 100.0 within the
            // 20-pixel radius make updatedPrice 100.0, which is then rounded to the panel's scale
            // precision.
            var updatedPrice = _magneticChartPriceCalculationService.Calculate(
                chartPoint.Price,
                chartPoint.DateTime,
                _panelContext.YTransformation);

            // The date must map to a bar index; if it does not, the model and the stored point
            // keep their previous values.
            var nullableIndex = ChartContext.DateTimeTransformationCalculator.GetIndexOrNullByDateTime(chartPoint.DateTime);

            if (nullableIndex is null)
                return;

            // The shared model is updated before the local fields. ChartPoint keeps the raw touch
            // date with the snapped price.
            _crosshairModel.Update(nullableIndex.Value, updatedPrice, _panelContext.PanelId);
            PixelCoordinates = pixelCoordinates;
            ChartPoint = new ChartPoint(chartPoint.DateTime, updatedPrice);
        }

        public IScalePrecisionValueSource ScalePrecisionValueSource { get; }
        public event Action Deactivated;

        /// <summary>
        /// A second call while active does nothing, so only one price line exists at a time. The
        /// line is assigned before IsActive turns true, so an IsActive handler already finds it.
        /// </summary>
        public void Activate()
        {
            if (IsActive)
                return;

            UIThreadPriceLineViewModel = _priceLineViewModelFactory.Create(_priceValueSource, _panelContext);
            IsActive = true;
            Activated.Raise();
        }

        public void Deactivate()
        {
            if (!IsActive)
                return;

            // Clears the shared model before the line is disposed and Deactivated is raised.
            _crosshairModel.Deactivate();
            UIThreadPriceLineViewModel?.Dispose();
            IsActive = false;
            Deactivated.Raise();
        }

        public event Action Activated;

        /// <summary>
        /// Releases only what this instance created. Colors, scale precision and the contexts come
        /// from the panel context and are left alone.
        /// </summary>
        public void Dispose()
        {
            UIThreadPriceLineViewModel?.Dispose();
            DateTimeViewModel.Dispose();
            _dateTimeValueSource.Dispose();
            _priceValueSource.Dispose();
        }
    }
}
