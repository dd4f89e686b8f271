/*
 * Builds the list of positions a chart shows by wrapping the repository's positions in a filtered
 * collection, which re-runs its filter whenever the chart options change on the main thread. When
 * a maximum position count is configured, a capacity-limited collection is layered on top of the
 * filtered one, ordered by open time with later positions first, and that layer becomes Items.
 * Construction and disposal are asserted to run on the main thread, and Dispose releases the
 * subscription and every collection built here.
 */
using System;
using System.Collections.Generic;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Repositories.Collections.LimitedCapacity;
using Common.Domain.Trading.Positions;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.ViewModels.Chart.Trades.Positions
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IChartPositionCollection))]
    public class ChartPositionCollection : IChartPositionCollection
    {
        private readonly IFilteredRepositoryItemsCollection<IPosition> _filteredItems;
        private readonly ILimitedCapacityRepositoryItems<IPosition> _limitedItems;
        private readonly IThreadSafeChartContext _mainThreadChartSettingsService;

        public ChartPositionCollection(IRepositoryItemsFilter<IPosition> filter
            , IPositionRepository positionRepository
            , IMaxChartPositionCountProvider maxChartPositionCountProvider
            , IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory
            , ILimitedCapacityRepositoryItemsFactory limitedCapacityRepositoryItemsFactory
            , IChartContext chartContext)
        {
            // The factories and the options event below are used from the main thread, so the
            // whole build is asserted to run there.
            ThreadAssert.IsMain();

            _mainThreadChartSettingsService = chartContext.ThreadSafeChartContext;

            _filteredItems = filteredRepositoryItemsCollectionFactory.Create(positionRepository.Positions, filter);

            // A null maximum means no cap, so Items exposes the filtered collection directly and
            // _limitedItems stays null.
            if (maxChartPositionCountProvider.MaximumPositionCount != null)
            {
                // The limited layer reads from the filtered collection, not the raw repository, so
                // filtering is applied before the cap.
                _limitedItems = limitedCapacityRepositoryItemsFactory.Create(_filteredItems, maxChartPositionCountProvider.MaximumPositionCount.Value, new PositionEntryTimeDescendingComparer());
                Items = _limitedItems;
            }
            else
            {
                Items = _filteredItems;
            }

            // This is the only subscription this class holds, and Dispose removes it.
            _mainThreadChartSettingsService.ChartOptionContext.ChangedInMainThread += OnChartOptionsChanged;
        }

        public IRepositoryItems<IPosition> Items { get; }

        private void OnChartOptionsChanged()
        {
            // Only the filtered layer is refreshed; the limited layer sits on top of it when a cap
            // exists.
            _filteredItems.Refresh();
        }

        public void Dispose()
        {
            ThreadAssert.IsMain();

            _mainThreadChartSettingsService.ChartOptionContext.ChangedInMainThread -= OnChartOptionsChanged;
            _filteredItems.Dispose();
            // Null-conditional because _limitedItems is only created when a maximum count was
            // provided.
            _limitedItems?.Dispose();
        }
    }

    /// <summary>
    /// Orders positions by open time, latest first: the arguments are swapped in CompareTo, so with
    /// x opened at t=5 and y at t=8 the result is positive and y sorts before x.
    /// </summary>
    public class PositionEntryTimeDescendingComparer : IComparer<IPosition>
    {
        public int Compare(IPosition x, IPosition y)
        {
            // A null on either side throws instead of being ordered.
            if (x == null || y == null)
            {
                throw new NullReferenceException();
            }

            return y.OpenTime.CompareTo(x.OpenTime);
        }
    }
}
