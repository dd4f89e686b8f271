/*
 * View model for one open, high, low, close or tick-volume value in a panel title, for the bar
 * selected on the chart. It reads the data series matching its bar component and formats the value
 * with the panel's price formatter. It is shown only when a bar is selected and the component fits
 * the current plot type and options. Selection and data changes recompute the text and visibility.
 * The colour comes from an eager colour value source, and each invalidation of that source is
 * turned into a PropertyChanged for Color.
 */
using System;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Services;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.Services;
using Core.Container.Attributes;
using Common.Domain.ValueSources;
using Mobile.AlgoModel.DataManager;
using Common.Domain.DataSeries;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Chart.Panels.Title.CurrentBar
{
    [Export(InstanceKind.PerDependency, typeof(IMarketSnapshotValueUIThreadViewModel))]
    public class MarketSnapshotValueUIThreadViewModel : ViewModel, IMarketSnapshotValueUIThreadViewModel
    {
        private readonly BarComponent _barComponent;
        private readonly IValueSourcePerDependency<Core.Framework.Extension.System.Color> _colorValueSource;
        private readonly ICurrentBarUIThreadService _currentBarService;
        private readonly IUIThreadReadOnlyDataManager _dataManager;
        private readonly IReadOnlyDataSeries<double> _dataSeries;
        private readonly IPriceFormattingService _formattingService;
        private readonly IPanelContext _panelContext;
        private string _displayValue;
        private bool _isVisible;

        public MarketSnapshotValueUIThreadViewModel(BarComponent barComponent, IPanelContext panelContext,
            IMarketSnapshotColorUIThreadValueSourceFactory marketSnapshotColorValueSourceFactory)
        {
            _barComponent = barComponent;
            _panelContext = panelContext;
            _currentBarService = _panelContext.ChartContext.CurrentBarUIThreadService;
            _formattingService = _panelContext.PriceFormattingService;
            _dataManager = _panelContext.ChartContext.UIThreadDataManager;
            // The series is picked once by component, so this view model is tied to a single
            // component for its whole life.
            _dataSeries = _dataManager.GetSeries(barComponent);
            // AsEager on the UI thread wraps the created source. The wrapper, not the inner
            // source, is what this class subscribes to and disposes.
            _colorValueSource = marketSnapshotColorValueSourceFactory
                .Create(_barComponent, _panelContext.ChartContext).AsEager(ThreadKind.UI);
            // When the colour is invalidated, PropertyChanged for Color is raised, so bindings
            // read Value again and get the recomputed colour.
            _colorValueSource.Invalidated += OnColorInvalidated;
            _currentBarService.Changed += UpdateValueAndVisibility;
            _dataManager.DataChanged += UpdateValueAndVisibility;
            // The initial call fills DisplayValue and IsVisible before any event arrives.
            UpdateValueAndVisibility();
        }

        public Core.Framework.Extension.System.Color Color => _colorValueSource.Value;

        public string DisplayValue
        {
            get => _displayValue;
            private set => SetProperty(ref _displayValue, value);
        }

        public bool IsVisible
        {
            get => _isVisible;
            private set => SetProperty(ref _isVisible, value);
        }

        private void OnColorInvalidated() => RaisePropertyChanged(nameof(Color));

        private void UpdateValueAndVisibility()
        {
            // Visibility and the value are both driven by the current bar index. With no index,
            // the value is hidden and its text is null.
            IsVisible = _currentBarService.Index.HasValue && DoesBarComponentCorrespondToPlotType();
            var value = GetValue();
            DisplayValue = value.HasValue ? _formattingService.Format(value.Value, _barComponent) : null;
        }

        private bool DoesBarComponentCorrespondToPlotType()
        {
            // Tick volume is hidden unless the TickVolume chart option flag is set.
            if (_barComponent == BarComponent.TickVolume &&
                !_panelContext.ChartContext.ThreadSafeChartContext.ChartOptionContext.UiThreadValue.HasFlag(
                    ChartOption.TickVolume))
                return false;
            // Close is left out, so the close value stays visible under line, area and dots plots,
            // while open, high and low are hidden there.
            var isOhlcBarComponent = _barComponent == BarComponent.Open ||
                                     _barComponent == BarComponent.High ||
                                     _barComponent == BarComponent.Low;
            var uiThreadValue = _panelContext.ChartContext.ThreadSafeChartContext.ChartPlotTypeContext.UiThreadValue;
            var isLineOrAreaOrDots = uiThreadValue == Mobile.Domain.Chart.ChartPlotType.Line ||
                                     uiThreadValue == Mobile.Domain.Chart.ChartPlotType.Area ||
                                     uiThreadValue == Mobile.Domain.Chart.ChartPlotType.Dots;
            if (isOhlcBarComponent && isLineOrAreaOrDots)
                return false;
            return true;
        }

        private double? GetValue()
        {
            var uiThreadCurrentBarIndex = _currentBarService.Index;
            // The series is indexed directly by the selected bar index, which is assumed to be
            // valid for it.
            return !uiThreadCurrentBarIndex.HasValue ? default(double?) : _dataSeries[uiThreadCurrentBarIndex.Value];
        }

        /// <summary>
        /// The colour source was created in the constructor, so it is disposed here after its
        /// handler is removed.
        /// </summary>
        public void Dispose()
        {
            _currentBarService.Changed -= UpdateValueAndVisibility;
            _dataManager.DataChanged -= UpdateValueAndVisibility;
            _colorValueSource.Invalidated -= OnColorInvalidated;
            _colorValueSource.Dispose();
        }
    }
}
