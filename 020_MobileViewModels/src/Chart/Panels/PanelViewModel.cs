/*
 * Base view model for one chart panel: it keeps the panel's vertical price scale fitted to the
 * data and tells the view when to repaint. The constructor builds the panel's helpers from
 * factories in dependency order, then subscribes to viewport, size, data, indicator, precision and
 * date/price transformation changes. Those handlers lead to ScaleToFit or to RedrawRequired.
 * ScaleToFit asks the subclass for a Y transformation, stores it on PanelContext and switches to
 * auto-rescale. Grid line prices are cached in a field until the Y transformation changes. Dispose
 * detaches every handler the constructor attached and disposes most of the helpers the panel
 * created.
 */
using System;
using Common.Domain.Performance;
using Common.ViewModels.Charts;
using Core.Container;
using Core.Framework.Extension;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.System;
using Mobile.AlgoModel.Indicators.Settings;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Context.ViewPort;
using Mobile.ViewModels.Chart.Controllers;
using Mobile.ViewModels.Chart.Crosshair;
using Mobile.ViewModels.Chart.Crosshair.Tool;
using Mobile.ViewModels.Chart.Crosshair.Tool.Formatter;
using Mobile.ViewModels.Chart.FullScreenChart;
using Mobile.ViewModels.Chart.Options;
using Mobile.ViewModels.Chart.Panels.Drawings;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Mobile.ViewModels.Chart.Panels.ScalePrecision;
using Mobile.ViewModels.Chart.Panels.Title;
using Mobile.ViewModels.Services.Performance;

namespace Mobile.ViewModels.Chart.Panels
{
    public abstract class PanelViewModel : ViewModel, IPanelViewModel, IPriceTransformationChangedListener, IDateTimeTransformationChangedListener
    {
        /// <summary>
        /// Supplies VerticalGridStep, the pixel spacing that GenerateHorizontalLines turns into a
        /// price step.
        /// </summary>
        private readonly IDimensions _dimensions;
        /// <summary>
        /// Cache of grid line prices; null marks it stale, and GetHorizontalLines rebuilds it on
        /// the next call.
        /// </summary>
        private double[]? _horizontalLines;
        /// <summary>
        /// In AutoRescale mode, data, indicator and viewport changes refit the price scale; any
        /// other value leaves those changes to request a redraw only.
        /// </summary>
        private ScaleMode _scaleMode;
        /// <summary>
        /// Per-panel indicator store built from the chart context; it feeds the precision source,
        /// the indicator lines and the titles, and the panel disposes it.
        /// </summary>
        protected readonly IUIThreadIndicatorInstanceRepository UIThreadIndicatorInstanceRepository;

        /// <summary>
        /// Creation order matters: the precision source needs the indicator repository,
        /// PanelContext needs the precision source, and the crosshair tool, indicator lines, titles
        /// and drawings all need PanelContext.
        /// </summary>
        protected PanelViewModel(
            IChartContext chartContext,
            IDimensions dimensions,
            IPanelContextFactory panelContextFactory,
            IFactory<IThreadSafeChartContext, IPlotTypeViewModel> plotTypeViewModelFactory,
            IFactory<ISizeProvider> sizeProviderFactory,
            IFactory<IChartContext, IChartOptionsViewModel> chartOptionsViewModelFactory,
            ICrosshairPanelViewModelFactory crosshairPanelViewModelFactory,
            ICrosshairToolPanelViewModelFactory crosshairToolPanelViewModelFactory,
            IPanelTitleCollectionViewModelShortFactory panelTitleCollectionViewModelShortFactory,
            IFactory<IChartContext, IChartContextViewModel> chartContextViewModelFactory,
            IFactory<IChartContext, IUIThreadIndicatorInstanceRepository> uiThreadIndicatorInstanceRepositoryFactory,
            IFactory<IUIThreadIndicatorInstanceRepository, IPanelContext, IIndicatorLineCollectionViewModel> indicatorLineCollectionViewModelFactory,
            IFactory<IUIThreadIndicatorInstanceRepository, IChartContext, IScalePrecisionValueSource>
                scalePrecisionValueSourceFactory,
            IPriceDistanceFormatter priceDistanceFormatter,
            IPriceDistanceFormatterFactory priceDistanceFormatterFactory,
            IUIThreadDrawingViewModelCollectionFactory drawingViewModelCollectionFactory,
            IFactory<IChartContext, IIsPeriodSeparatorsVisibleViewModel> isPeriodSeparatorsVisibleViewModelFactory)
        {
            _dimensions = dimensions;
            ChartContext = chartContext;

            ChartOptionsViewModel = chartOptionsViewModelFactory.Create(ChartContext);

            SizeProvider = sizeProviderFactory.Create();

            UIThreadIndicatorInstanceRepository = uiThreadIndicatorInstanceRepositoryFactory.Create(ChartContext);
            ScalePrecisionValueSource = scalePrecisionValueSourceFactory.Create(UIThreadIndicatorInstanceRepository, ChartContext);

            PanelContext = panelContextFactory.Create(chartContext, ScalePrecisionValueSource);
            // A caller may pass null to get a formatter derived from this panel's
            // ScalePrecisionValueSource.
            if (priceDistanceFormatter == null)
            {
                priceDistanceFormatter = priceDistanceFormatterFactory.CreateFromScalePrecision(ScalePrecisionValueSource);
            }

            CrosshairToolPanelViewModel = crosshairToolPanelViewModelFactory.Create(PanelContext, crosshairPanelViewModelFactory, priceDistanceFormatter);
            ChartContextViewModel = chartContextViewModelFactory.Create(ChartContext);
            PlotTypeViewModel = plotTypeViewModelFactory.Create(ChartContext.ThreadSafeChartContext);

            IndicatorLineCollectionViewModel = indicatorLineCollectionViewModelFactory.Create(UIThreadIndicatorInstanceRepository, PanelContext);
            TitleCollectionViewModel = panelTitleCollectionViewModelShortFactory.Create(PanelContext, UIThreadIndicatorInstanceRepository);

            // A viewport resize refits unconditionally, while a viewport move refits only in
            // auto-rescale mode and then requests a redraw.
            ChartContext.ViewPort.SizeChanged += OnSizeChanged;
            ChartContext.ViewPort.Changed += OnViewPortChanged;
            
            // Replacing all series refits and redraws regardless of ScaleMode, while incremental
            // data changes respect it.
            ChartContext.UIThreadDataManager.DataChanged += OnDataChanged;
            ChartContext.UIThreadDataManager.AllDataSeriesChanged += AllDataSeriesChanged;
            // The panel registers as a listener on both transformation events, and Dispose removes
            // both registrations so the contexts stop calling this panel.
            ChartContext.DateTimeTransformationChangedEvent.AddListener(this);
            PanelContext.PriceTransformationChangedEvent.AddListener(this);
            SizeProvider.SizeChanged += OnSizeChanged;
            ScalePrecisionValueSource.Invalidated += OnScalePrecisionChanged;
            UIThreadIndicatorInstanceRepository.IndicatorAllValuesChanged += OnIndicatorAllValuesChanged;
            DrawingViewModelCollection = drawingViewModelCollectionFactory.Create(PanelContext, SizeProvider);

            ColorsViewModel = chartContext.ColorsViewModel;
            IsPeriodSeparatorsVisibleViewModel = isPeriodSeparatorsVisibleViewModelFactory.Create(ChartContext);
        }

        /// <summary>
        /// A time axis change leaves the price scale as it is and only requests a repaint.
        /// </summary>
        public void OnDateTimeTransformationChanged()
        {
            RaiseRedrawRequired();
        }

        public IIsPeriodSeparatorsVisibleViewModel IsPeriodSeparatorsVisibleViewModel { get; }

        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        public IUIThreadDrawingViewModelCollection DrawingViewModelCollection { get; }

        public IPanelTitleCollectionViewModel TitleCollectionViewModel { get; }

        public IIndicatorLineCollectionViewModel IndicatorLineCollectionViewModel { get; }

        public IPlotTypeViewModel PlotTypeViewModel { get; }

        public event Action? RedrawRequired;

        public IChartContextViewModel ChartContextViewModel { get; }
        public IScalePrecisionValueSource ScalePrecisionValueSource { get; }

        public ICrosshairToolPanelViewModel CrosshairToolPanelViewModel { get; }

        /// <summary>
        /// Setting this does not refit by itself; it only decides whether later data, indicator and
        /// viewport changes do.
        /// </summary>
        public ScaleMode ScaleMode
        {
            get => _scaleMode;
            set
            {
                if (_scaleMode == value)
                {
                    return;
                }

                _scaleMode = value;
            }
        }

        public IChartOptionsViewModel ChartOptionsViewModel { get; }

        /// <summary>
        /// Number of decimals for prices on this panel; OnScalePrecisionChanged reports changes to
        /// it through PropertyChanged.
        /// </summary>
        public int ScalePrecision => ScalePrecisionValueSource.Value;

        /// <summary>
        /// Each call returns the same array instance until OnYTransformationChanged clears the
        /// cache, so any change a caller makes to the array persists.
        /// </summary>
        public double[] GetHorizontalLines()
        {
            using (SystemTrace.Measure())
            {
                if (_horizontalLines == null)
                {
                    _horizontalLines = GenerateHorizontalLines();
                }

                return _horizontalLines;
            }
        }

        public IPanelContext PanelContext { get; }

        public bool TryToRemoveIndicator(UIThreadIndicatorSettings indicatorSettings) => 
            UIThreadIndicatorInstanceRepository.TryToRemoveIndicator(indicatorSettings);

        public ISizeProvider SizeProvider { get; }

        /// <summary>
        /// The new transformation is applied before ScaledToFit fires, so handlers see the fitted
        /// scale; the switch to AutoRescale makes later data changes keep refitting.
        /// </summary>
        public void ScaleToFit()
        {
            using (SystemTrace.Measure())
            {
                var yTransformation = GetYTransformationForScaleToFit();

                PanelContext.YTransformation = yTransformation;
                ScaleMode = ScaleMode.AutoRescale;
                ScaledToFit.Raise();
            }
        }

        public event Action? ScaledToFit;

        public IChartContext ChartContext { get; }

        public void AddIndicator(UIThreadIndicatorSettings indicatorSettings) => 
            UIThreadIndicatorInstanceRepository.AddIndicator(indicatorSettings);

        /// <summary>
        /// Does not move the chart itself; it hands the requested position and coercion mode to
        /// PositionChangeRequested subscribers.
        /// </summary>
        public void ChangePosition(ChartXCoordinate desiredXCoordinate, CoercionMode coercionMode)
        {
            using (SystemTrace.Measure())
            {
                PositionChangeRequested.Raise(new ChartXCoordinateChangeArgs(desiredXCoordinate, coercionMode));
            }
        }

        public event Action<ChartXCoordinateChangeArgs>? PositionChangeRequested;

        public void ScaleToFitIfNeeded()
        {
            using (SystemTrace.Measure())
            {
                if (ScaleMode == ScaleMode.AutoRescale)
                {
                    ScaleToFit();
                }
            }
        }

        /// <summary>
        /// Implemented by each panel type to supply the transformation that ScaleToFit applies.
        /// </summary>
        public abstract IYTransformation GetYTransformationForScaleToFit();

        /// <summary>
        /// Clears the grid line cache so the next GetHorizontalLines call uses the new price
        /// mapping, then requests a redraw.
        /// </summary>
        public void OnYTransformationChanged()
        {
            using (SystemTrace.Measure())
            {
                _horizontalLines = null;
                RaiseRedrawRequired();
            }
        }

        private void OnScalePrecisionChanged() => 
            RaisePropertyChanged(nameof(ScalePrecision));

        /// <summary>
        /// Refits regardless of ScaleMode, so this also puts the panel back into AutoRescale.
        /// </summary>
        private void AllDataSeriesChanged()
        {
            ScaleToFit();
            RaiseRedrawRequired();
        }

        private void OnDataChanged() => 
            TryScaleToFitAndRedraw();

        private void OnIndicatorAllValuesChanged() => 
            TryScaleToFitAndRedraw();

        /// <summary>
        /// Shared by data, indicator and viewport changes: it refits only in auto-rescale mode and
        /// always requests a redraw.
        /// </summary>
        private void TryScaleToFitAndRedraw()
        {
            ScaleToFitIfNeeded();
            RaiseRedrawRequired();
        }

        /// <summary>
        /// Handles both the viewport and the size provider; it always refits, and so also resets
        /// ScaleMode to AutoRescale.
        /// </summary>
        private void OnSizeChanged()
        {
            ScaleToFit();
        }

        private void RaiseRedrawRequired()
        {
            using (SystemTrace.Measure())
            {
                RedrawRequired.Raise();
            }
        }

        /// <summary>
        /// Passes the price span of one VerticalGridStep in pixels, the prices at pixel 0 and at
        /// the panel height (its two edges), and ScalePrecision. Example: with a 50-pixel step, if
        /// pixel 0 maps to 110.0 and pixel 50 maps to 105.0, the step span is 5.0.
        /// </summary>
        private double[] GenerateHorizontalLines()
        {
            using (SystemTrace.Measure())
            {
                var verticalGridStep = _dimensions.VerticalGridStep;
                var yTransformation = PanelContext.YTransformation;
                return NiceDigitsGenerator.GetLines
                    (
                        yTransformation.GetPriceByPixel(0) - yTransformation.GetPriceByPixel(verticalGridStep),
                        yTransformation.GetPriceByPixel(SizeProvider.HeightInPixels),
                        yTransformation.GetPriceByPixel(0),
                        ScalePrecision
                    );
            }
        }

        private void OnViewPortChanged(ViewPortFields viewPortFields)
        {
            TryScaleToFitAndRedraw();
        }

        /// <summary>
        /// Detaches each handler and listener the constructor attached, then disposes the child
        /// view models; ColorsViewModel comes from the chart context and is left alone.
        /// </summary>
        public virtual void Dispose()
        {
            PlotTypeViewModel.Dispose();
            ChartContextViewModel.Dispose();
            CrosshairToolPanelViewModel.Dispose();
            ChartContext.UIThreadDataManager.DataChanged -= OnDataChanged;
            ChartContext.UIThreadDataManager.AllDataSeriesChanged -= AllDataSeriesChanged;
            PanelContext.PriceTransformationChangedEvent.RemoveListener(this);
            ChartContext.ViewPort.SizeChanged -= OnSizeChanged;
            SizeProvider.SizeChanged -= OnSizeChanged;
            ScalePrecisionValueSource.Invalidated -= OnScalePrecisionChanged;
            ChartContext.DateTimeTransformationChangedEvent.RemoveListener(this);
            ChartContext.ViewPort.Changed -= OnViewPortChanged;
            UIThreadIndicatorInstanceRepository.IndicatorAllValuesChanged -= OnIndicatorAllValuesChanged;
            // The precision source is disposed through an IDisposable cast, so its implementation
            // must support IDisposable or the cast throws InvalidCastException.
            ChartOptionsViewModel.Dispose();

            ((IDisposable)ScalePrecisionValueSource).Dispose();
            UIThreadIndicatorInstanceRepository.Dispose();
            IndicatorLineCollectionViewModel.Dispose();
            TitleCollectionViewModel.Dispose();
            DrawingViewModelCollection.Dispose();
            IsPeriodSeparatorsVisibleViewModel.Dispose();
        }
    }
}
