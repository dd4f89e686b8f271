/*
 * Chooses the display colour for one bar component in the current-bar title. Tick volume always
 * gets the crosshair colour. Line, dots and area plots get their stroke colours, and any other
 * plot type gets the up or down bar fill, depending on the selected bar's open and close. The
 * constructor creates a theme colour provider and subscribes to four change sources. Each of those
 * sources only invalidates the value, and the colour is recomputed in CalculateValue on the UI
 * thread.
 */
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Services;
using Common.Domain.ValueSources;
using Mobile.AlgoModel.DataManager;
using Core.Container;
using Core.Framework.Extension.Threading;

namespace Mobile.ViewModels.Chart.Panels.Title.CurrentBar
{
    public class MarketSnapshotColorUIThreadValueSource : ValueSourcePerDependency<Core.Framework.Extension.System.Color>
    {
        private readonly BarComponent _barComponent;
        private readonly IChartContext _chartContext;
        private readonly IColorConfigurationForCurrentThemeUIThreadProvider _configurationProvider;
        private readonly ICurrentBarUIThreadService _currentBarService;
        private readonly IUIThreadReadOnlyDataManager _dataManager;

        public MarketSnapshotColorUIThreadValueSource(BarComponent barComponent, IChartContext chartContext,
            IFactory<IChartContext, IColorConfigurationForCurrentThemeUIThreadProvider> configurationProviderFactory)
            : base(ThreadKind.UI)
        {
            _barComponent = barComponent;
            _chartContext = chartContext;
            // The provider is built from the factory for this chart context and belongs to this
            // instance alone.
            _configurationProvider = configurationProviderFactory.Create(chartContext);
            _currentBarService = chartContext.CurrentBarUIThreadService;
            _dataManager = chartContext.UIThreadDataManager;

            // The colour depends on the theme, the plot type and, for bar plots, on the selected
            // bar and its data.
            _configurationProvider.Changed += Invalidate;
            _chartContext.ThreadSafeChartContext.ChartPlotTypeContext.ChangedInUiThread += Invalidate;
            _currentBarService.Changed += Invalidate;
            _dataManager.DataChanged += Invalidate;
        }

        /// <summary>
        /// This is read on every calculation, so a theme switch takes effect on the recalculation
        /// that follows the provider's Changed event.
        /// </summary>
        private IChartColorConfiguration ColorConfiguration => _configurationProvider.Configuration;

        protected override Core.Framework.Extension.System.Color CalculateValue()
        {
            // Tick volume is checked before the plot type, so its colour stays the same under
            // every plot type.
            if (_barComponent == BarComponent.TickVolume)
                return ColorConfiguration.CrosshairPrimeStroke;
            switch (_chartContext.ThreadSafeChartContext.ChartPlotTypeContext.UiThreadValue)
            {
                case Mobile.Domain.Chart.ChartPlotType.Line:
                    return ColorConfiguration.LineChartStroke;
                case Mobile.Domain.Chart.ChartPlotType.Dots:
                    return ColorConfiguration.DotsChartStroke;
                case Mobile.Domain.Chart.ChartPlotType.Area:
                    return ColorConfiguration.AreaStrokeColor;
                // Every plot type other than line, dots and area falls here. The colour then
                // depends on the direction of the selected bar.
                default:
                    if (!IsUpBar()) return ColorConfiguration.DownBarFill;
                    return ColorConfiguration.UpBarFill;
            }
        }

        private bool IsUpBar()
        {
            var uiThreadCurrentBarIndex = _currentBarService.Index;
            // With no selected bar, the down fill is used.
            if (!uiThreadCurrentBarIndex.HasValue) return false;
            // The comparison is strict, so a flat bar counts as down. For example, open 1.10 and
            // close 1.10 give DownBarFill.
            return _dataManager.Close[uiThreadCurrentBarIndex.Value] > _dataManager.Open[uiThreadCurrentBarIndex.Value];
        }

        /// <summary>
        /// The configuration provider was created here, so it is disposed here.
        /// </summary>
        public override void Dispose()
        {
            // The handlers are removed before the provider is disposed, so a late Changed event
            // from it cannot reach this instance.
            _configurationProvider.Changed -= Invalidate;
            _chartContext.ThreadSafeChartContext.ChartPlotTypeContext.ChangedInUiThread -= Invalidate;
            _currentBarService.Changed -= Invalidate;
            _dataManager.DataChanged -= Invalidate;
            _configurationProvider.Dispose();
            base.Dispose();
        }
    }
}
