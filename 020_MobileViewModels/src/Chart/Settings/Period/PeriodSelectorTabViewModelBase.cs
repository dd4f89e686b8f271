/*
 * Base for a tab that lists the chart periods of one period type and marks the currently selected
 * one. Items are built from the named time frame table, filtered by the subclass's
 * ChartFramePeriodType. They are rebuilt, with the old items disposed, whenever the chart frame
 * period context raises its main-thread update. IndexToScroll is the selected item's position in
 * the filtered list. Dispose disposes the current items and unsubscribes from the context.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.ChartFrames;
using Common.ViewModels.Timeframes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.AlgoModel.Chart;
using Mobile.Domain.Context;
using Mobile.ViewModels.Analytic;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Tabs;
using Mobile.ViewModels.TabToolbarItems;

namespace Mobile.ViewModels.Chart.Settings.Period
{
    public abstract class PeriodSelectorTabViewModelBase : TabOrScreenViewModel, ITabViewModel, IAnalyticIdProvider, ITitleProvider, IDisposable
    {
        private readonly IChartFramePeriodContext _chartFramePeriodContext;
        private readonly IPeriodSelectorItemViewModelFactory _periodSelectorItemViewModelFactory;
        private readonly IPrivateCancellationToken _privateCancellationToken;

        public abstract ChartFramePeriodType ChartFramePeriodType { get; }
        public abstract string AnalyticScreenId { get; }
        public abstract string Title { get; }
        public List<IToolbarItemViewModel> TabToolbarItemViewModelCollection { get; } = new List<IToolbarItemViewModel>();

        protected PeriodSelectorTabViewModelBase(
            IChartFramePeriodContext chartFramePeriodContext,
            IPeriodSelectorItemViewModelFactory periodSelectorItemViewModelFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _chartFramePeriodContext = chartFramePeriodContext;
            _periodSelectorItemViewModelFactory = periodSelectorItemViewModelFactory;
            _chartFramePeriodContext.UpdatedInMainThread += OnChartFramePeriodChanged;
            _privateCancellationToken = privateCancellationTokenFactory.Create();

            // RecreateItems reads the abstract ChartFramePeriodType here, inside the base
            // constructor. Overrides must therefore return a value without relying on fields of
            // the derived class.
            RecreateItems();
        }

        public IPeriodSelectorItemViewModel[] Items { get; private set; }

        public int IndexToScroll { get; private set; }

        public string TabInfoMessage => null;

        private void RecreateItems()
        {
            var oldItems = Items;
            oldItems?.DisposeAll();

            var selectedChartFramePeriod = _chartFramePeriodContext.ChartFramePeriod;
            // All items from a single build share one context object, and a new one is created on
            // each rebuild.
            var isAppliedContext = new Context<bool>(false);

            Items = TimeFramesWithNames.Dictionary
                .Where(i => i.Key.FramePeriodType == ChartFramePeriodType)
                .Select((pair, index) =>
                {
                    var isActive = selectedChartFramePeriod == pair.Key;
                    if (isActive)
                    {
                        // The index counts only items of this period type. When the selected
                        // period belongs to another type, IndexToScroll keeps its previous value,
                        // which starts at 0.
                        IndexToScroll = index;
                    }

                    return _periodSelectorItemViewModelFactory.Create(pair.Value, pair.Key, isActive, isAppliedContext);
                })
                .ToArray();

            RaisePropertyChanged(nameof(Items));
        }

        private void OnChartFramePeriodChanged() => RecreateItems();

        public void Dispose()
        {
            _privateCancellationToken.Cancel();

            var items = Items;
            items?.DisposeAll();

            _chartFramePeriodContext.UpdatedInMainThread -= OnChartFramePeriodChanged;
        }
    }
}
