/*
 * Clears the chart's selected trade when that trade stops existing. This happens when the selected
 * position closes, or when the selected order is cancelled or completely filled. Each repository
 * event hands its id to one shared check. The check compares that id with the id of the currently
 * selected object. The handlers subscribe in the constructor and are removed in Dispose.
 */
namespace Mobile.ViewModels.Chart.FullScreenChart
{
    using Common.Domain.Trading.Orders;
    using Common.Domain.Trading.Positions;
    using Core.Container.Attributes;

    [Export(InstanceKind.PerDependency, "Chart",
        typeof(IThreadSafeChartContextSelectedTradeBehavior))]
    public sealed class ThreadSafeChartContextSelectedTradeBehavior : IThreadSafeChartContextSelectedTradeBehavior
    {
        private readonly IOrderRepository _orderRepository;
        private readonly IPositionRepository _positionRepository;
        private readonly IThreadSafeChartContext _threadSafeChartContext;

        public ThreadSafeChartContextSelectedTradeBehavior(
            IThreadSafeChartContext threadSafeChartContext,
            IPositionRepository positionRepository,
            IOrderRepository orderRepository)
        {
            _threadSafeChartContext = threadSafeChartContext;
            _positionRepository = positionRepository;
            _orderRepository = orderRepository;

            _positionRepository.PositionClosed += OnPositionClosed;
            _orderRepository.OrderCancelled += OnOrderCanceled;
            _orderRepository.OrderFilled += OnOrderFilled;
        }

        private void TryResetSelectedTrade(long tradeId)
        {
            // When nothing is selected, no event can match, so the method returns before reading
            // Id.
            if (_threadSafeChartContext.SelectedTradeContext.MainThreadValue == null)
            {
                return;
            }

            // The match is by Id only. For example, if the selected order has Id 42, a cancel
            // event for 42 clears the selection, while an event for 43 leaves it unchanged.
            if (_threadSafeChartContext.SelectedTradeContext.MainThreadValue.Id == tradeId)
            {
                _threadSafeChartContext.SelectedTradeContext.SetValue(null);
            }
        }

        private void OnPositionClosed(PositionClosedArgs positionClosedArgs)
        {
            var id = positionClosedArgs.Position.Id;
            TryResetSelectedTrade(id);
        }

        private void OnOrderCanceled(OrderCancelledEventArgs orderCancelledEventArgs)
        {
            var id = orderCancelledEventArgs.Order.Id;
            TryResetSelectedTrade(id);
        }

        private void OnOrderFilled(OrderFilledEventArgs eventArgs)
        {
            // A partial fill leaves the order alive, so the selection is kept. Only a complete
            // fill clears it.
            if (!eventArgs.IsPartial)
            {
                TryResetSelectedTrade(eventArgs.Order.Id);
            }
        }

        public void Dispose()
        {
            _orderRepository.OrderFilled -= OnOrderFilled;
            _orderRepository.OrderCancelled -= OnOrderCanceled;
            _positionRepository.PositionClosed -= OnPositionClosed;
        }
    }
}
