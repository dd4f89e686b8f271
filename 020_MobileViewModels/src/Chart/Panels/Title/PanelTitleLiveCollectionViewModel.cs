/*
 * Keeps a panel's title list in step with the chart. On any change to indicators, chart options or
 * chart mode, it disposes every existing title and builds the whole list again. The spot-prices
 * title, when requested, comes first. Indicator titles follow, one per indicator instance, in
 * repository order.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using Core.Container;
using Mobile.AlgoModel.Indicators;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Panels.Indicators;
using Common.Domain.Repositories.Collections;
using Core.Framework.Extension.Extensions;

namespace Mobile.ViewModels.Chart.Panels.Title
{
    public class PanelTitleLiveCollectionViewModel : IPanelTitleCollectionViewModel
    {
        private readonly bool _addSpotPricesTitle;
        private readonly IIndicatorTitleViewModelFactory _indicatorTitleViewModelFactory;
        private readonly IPanelContext _panelContext;
        private readonly IFactory<IPanelContext, ISpotPricesTitleViewModel> _spotPricesTitleViewModelFactory;
        private readonly IUIThreadIndicatorInstanceRepository _uiThreadIndicatorInstanceRepository;

        public PanelTitleLiveCollectionViewModel(bool addSpotPricesTitle,
            IPanelContext panelContext,
            IUIThreadIndicatorInstanceRepository uiThreadIndicatorInstanceRepository,
            IIndicatorTitleViewModelFactory indicatorTitleViewModelFactory,
            IFactory<IPanelContext, ISpotPricesTitleViewModel> spotPricesTitleViewModelFactory)
        {
            _addSpotPricesTitle = addSpotPricesTitle;
            _panelContext = panelContext;
            _uiThreadIndicatorInstanceRepository = uiThreadIndicatorInstanceRepository;
            _indicatorTitleViewModelFactory = indicatorTitleViewModelFactory;
            _spotPricesTitleViewModelFactory = spotPricesTitleViewModelFactory;
            Titles = new ObservableCollection<IPanelTitleViewModel>();
            _uiThreadIndicatorInstanceRepository.Instances.ItemsAdded += RecreateItems;
            _uiThreadIndicatorInstanceRepository.Instances.ItemsRemoved += RecreateItems;
            _panelContext.ChartContext.ThreadSafeChartContext.ChartOptionContext.ChangedInUiThread += RecreateItems;
            _panelContext.ChartContext.Mode.Invalidated += RecreateItems;
            RecreateItems();
        }

        public ObservableCollection<IPanelTitleViewModel> Titles { get; }

        /// <summary>
        /// This adapter matches the item events' signature. The changed items are ignored, because
        /// the whole list is rebuilt anyway.
        /// </summary>
        private void RecreateItems(IReadOnlyCollection<IUIThreadIndicatorInstance> __)
        {
            RecreateItems();
        }

        /// <summary>
        /// A full rebuild keeps the list consistent without tracking which indicator changed. The
        /// cost is recreating every title view model on each event.
        /// </summary>
        private void RecreateItems()
        {
            DisposeAndClearItems();
            if (_addSpotPricesTitle)
                Titles.Add((IPanelTitleViewModel) _spotPricesTitleViewModelFactory.Create(_panelContext));
            // Indicator titles appear when the IndicatorTitles option flag is set, or in crosshair
            // mode even when the flag is off.
            if (_panelContext.ChartContext.ThreadSafeChartContext.ChartOptionContext.UiThreadValue.HasFlag(
                    ChartOption.IndicatorTitles) ||
                _panelContext.ChartContext.Mode.Value == ChartMode.Crosshair)
                Titles.AddRange(_uiThreadIndicatorInstanceRepository.Instances.Select(t =>
                        _indicatorTitleViewModelFactory.Create(_panelContext, t)));
        }

        /// <summary>
        /// Disposing comes before Clear, because after Clear the old titles can no longer be
        /// reached to be disposed.
        /// </summary>
        private void DisposeAndClearItems()
        {
            Titles.DisposeAll();
            Titles.Clear();
        }

        /// <summary>
        /// The titles are disposed first, then all four subscriptions are removed, so no rebuild
        /// can add new titles afterwards.
        /// </summary>
        public void Dispose()
        {
            DisposeAndClearItems();
            _uiThreadIndicatorInstanceRepository.Instances.ItemsAdded -= RecreateItems;
            _uiThreadIndicatorInstanceRepository.Instances.ItemsRemoved -= RecreateItems;
            _panelContext.ChartContext.ThreadSafeChartContext.ChartOptionContext.ChangedInUiThread -= RecreateItems;
            _panelContext.ChartContext.Mode.Invalidated -= RecreateItems;
        }
    }
}
