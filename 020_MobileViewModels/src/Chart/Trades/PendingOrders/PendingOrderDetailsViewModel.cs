/*
 * Supplies the details shown for one pending order on the chart: whether it is the selected trade,
 * its pending type combined with its trade side, and a formatted size. Each value is a calculated
 * field or a thread-safe wrapper. Order updates refresh the type and side, and selection changes
 * on the main thread refresh IsSelected. Dispose detaches both handlers and disposes the size view
 * model.
 */
using Common.Domain.Trading.Orders;
using Common.ViewModels.Threading;
using Core.Container.Attributes;
using Core.Framework.Extension.Connection;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Chart.Context;
using Mobile.ViewModels.Chart.Trades.PendingOrders.EntryPrice.Details;
using Mobile.ViewModels.Extensions;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Chart.Trades.PendingOrders
{
    [Export(InstanceKind.PerDependency, "Chart", typeof(IPendingOrderDetailsViewModel))]
    public class PendingOrderDetailsViewModel : ViewModel, IPendingOrderDetailsViewModel
    {
        private readonly IChartContext _chartContext;
        private readonly ICalculatedField<bool> _isSelectedField;
        private readonly IOrder _order;
        private readonly ICalculatedField<PendingOrderTypeWithTradeSide> _orderTypeWithTradeSide;

        public PendingOrderDetailsViewModel(
            IOrder order,
            IPanelContext panelContext,
            IFormattedOrderSizeValueSourceFactory formattedOrderSizeValueSourceFactory)
        {
            _order = order;
            _chartContext = panelContext.ChartContext;

            // Selection is matched by id. The ?. operator makes an empty selection yield null
            // instead of throwing, so with no selected trade the order's id is compared against
            // null.
            _isSelectedField = CalculatedFields.CreateCalculatedField(this, nameof(IsSelected), () => _chartContext.ThreadSafeChartContext.SelectedTradeContext.MainThreadValue?.Id == _order.Id);
            _orderTypeWithTradeSide = CalculatedFields.CreateCalculatedField(this, nameof(OrderTypeWithTradeSide), () => _order.ExtractPendingOrderTypeWithTradeSide());

            // The size source is created here and owned by this view model through its thread-safe
            // wrapper, which Dispose releases.
            FormattedSizeViewModel = formattedOrderSizeValueSourceFactory.Create(_order).ToThreadSafeViewModel();

            _order.Updated += OnOrderUpdated;
            _chartContext.ThreadSafeChartContext.SelectedTradeContext.ChangedInMainThread += OnSelectedTradeChanged;
        }

        public IThreadSafeValueSourceViewModel<string> FormattedSizeViewModel { get; }
        public PendingOrderTypeWithTradeSide OrderTypeWithTradeSide => _orderTypeWithTradeSide.Value;
        public bool IsSelected => _isSelectedField.Value;

        private void OnSelectedTradeChanged()
        {
            _isSelectedField.Refresh();
        }

        private void OnOrderUpdated()
        {
            _orderTypeWithTradeSide.Refresh();
        }

        public void Dispose()
        {
            _chartContext.ThreadSafeChartContext.SelectedTradeContext.ChangedInMainThread -= OnSelectedTradeChanged;
            _order.Updated -= OnOrderUpdated;
            FormattedSizeViewModel.Dispose();
        }
    }
}
