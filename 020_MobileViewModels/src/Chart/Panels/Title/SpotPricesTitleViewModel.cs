/*
 * Builds the spot-prices title for a panel. The title text combines the symbol name and the short
 * name of the chart frame period. The values are ask and bid, followed by the five market-snapshot
 * values. It raises PropertyChanged for Title when the frame period is updated. Dispose
 * unsubscribes and disposes the values.
 */
using System.ComponentModel;
using System.Linq;
using Mobile.AlgoModel.Chart;
using Mobile.ViewModels.Chart.Colors;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Title.Spot;
using Mobile.ViewModels.Chart.Services;
using Core.Framework.Extension.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Core.Container.Attributes;
using Common.Domain.ChartFrames;
using Common.Domain.Symbols;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    [UIThreadZone]
    [Export(InstanceKind.PerDependency, "Chart", typeof(ISpotPricesTitleViewModel))]
    public class SpotPricesTitleViewModel : ISpotPricesTitleViewModel
    {
        private readonly IChartContext _chartContext;
        private readonly IChartFramePeriodContext _chartFramePeriodContext;

        public SpotPricesTitleViewModel(IPanelContext panelContext, IChartFramePeriodContext chartFramePeriodContext,
            IThemeIndependentColorsProvider themeIndependentColorsProvider,
            ISpotPriceValueUIThreadViewModelFactory spotPriceValueUIThreadViewModelFactory,
            IMarketSnapshotValuesFactory marketSnapshotValuesFactory)
        {
            // This asserts that construction runs on the UI thread, because the value view models
            // it creates subscribe to UI-thread events.
            ThreadAssert.IsUI();
            _chartContext = panelContext.ChartContext;
            _chartFramePeriodContext = chartFramePeriodContext;
            // Ask is shown in the positive accent and bid in the negative accent. Both colours
            // come from the theme-independent provider, so they do not change with the theme.
            var askValue =
                spotPriceValueUIThreadViewModelFactory.Create(SpotPriceType.Ask, themeIndependentColorsProvider.PositiveAccent,
                    _chartContext);
            var bidValue =
                spotPriceValueUIThreadViewModelFactory.Create(SpotPriceType.Bid, themeIndependentColorsProvider.NegativeAccent,
                    _chartContext);
            ColorsViewModel = _chartContext.ColorsViewModel;
            // The order of Values is ask, bid, Open, High, Low, Close and then TickVolume, seven
            // entries in all.
            Values = new IPanelValueViewModel[] {askValue, bidValue}
                .Concat(marketSnapshotValuesFactory.Create(panelContext)).ToArray();
            _chartFramePeriodContext.UpdatedInMainThread += OnChartFramePeriodChanged;
        }

        /// <summary>
        /// The title is computed on every read, so the handler only has to announce the change; it
        /// does not store a value.
        /// </summary>
        public string Title =>
            $"{_chartContext.SymbolName} ({_chartFramePeriodContext.ChartFramePeriod.ToShortName()})";

        public IPanelValueViewModel[] Values { get; }

        public IChartColorsForUIThreadViewModel ColorsViewModel { get; }

        public event PropertyChangedEventHandler PropertyChanged;

        private void OnChartFramePeriodChanged() =>
            PropertyChanged.Raise(this, new PropertyChangedEventArgs(nameof(Title)));

        public void Dispose()
        {
            _chartFramePeriodContext.UpdatedInMainThread -= OnChartFramePeriodChanged;
            // Values holds all of its entries for the lifetime of this title. Only the entries
            // that implement IDisposable are disposed here.
            Values.DisposeAllDisposable();
        }
    }
}
