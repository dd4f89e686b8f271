/*
 * Exposes a filtered, live view of the pending order repository for one chart. The constructor
 * uses the factory to wrap the repository items with the injected filter. Each main-thread change
 * of the chart options calls Refresh, so the filter is applied again to the same source. Dispose
 * must run to detach the handler and release the filtered collection.
 */
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections;
using Common.Domain.Repositories.Collections.Filtering;
using Common.Domain.Trading.Orders;
using Core.Container.Attributes;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.FullScreenChart;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IChartPendingOrderCollection))]
    public class ChartPendingOrderCollection : IChartPendingOrderCollection
    {
        private readonly IFilteredRepositoryItemsCollection<IOrder> _filteredCollection;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        public ChartPendingOrderCollection(
            IRepositoryItemsFilter<IOrder> filter,
            IPendingOrderRepository pendingOrderRepository,
            IFilteredRepositoryItemsCollectionFactory filteredRepositoryItemsCollectionFactory,
            IChartContext chartContext)
        {
            _threadSafeChartContext = chartContext.ThreadSafeChartContext;

            _filteredCollection = filteredRepositoryItemsCollectionFactory.Create(pendingOrderRepository.Items, filter);

            // This handler is the only place Refresh is called, so the filtered items follow
            // option changes only through this subscription.
            _threadSafeChartContext.ChartOptionContext.ChangedInMainThread += OnChartOptionsChanged;
        }

        public IRepositoryItems<IOrder> Items => _filteredCollection;

        private void OnChartOptionsChanged()
        {
             _filteredCollection.Refresh();
        }

        public void Dispose()
        {
            // The handler is detached first so that a late option change cannot call Refresh on a
            // disposed collection.
            _threadSafeChartContext.ChartOptionContext.ChangedInMainThread -= OnChartOptionsChanged;
            _filteredCollection.Dispose();
        }
    }
}
