using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading.Orders
{
    /// <summary>
    /// Sends one cancel command per order. IsBusy holds from the first command sent until the last
    /// one has finished, whether it succeeded or not.
    /// </summary>
    [Export(InstanceKind.Single, typeof(ICancelPendingOrdersService))]
    public class CancelPendingOrdersService : ICancelPendingOrdersService
    {
        private readonly IPendingOrderRepository _pendingOrderRepository;
        private readonly ITradeCommandFactory _tradeCommandFactory;
        private readonly ITradingCommandService _tradingCommandService;
        private int _commandsInProgress;

        public CancelPendingOrdersService(IPendingOrderRepository pendingOrderRepository,
            ITradeCommandFactory tradeCommandFactory,
            ITradingCommandService tradingCommandService)
        {
            _pendingOrderRepository = pendingOrderRepository;
            _tradeCommandFactory = tradeCommandFactory;
            _tradingCommandService = tradingCommandService;
        }

        public bool IsBusy => _commandsInProgress > 0;

        public event Action IsBusyChanged;

        public void CancelAll()
        {
            Cancel(_pendingOrderRepository.Items);
        }

        public void Cancel(IEnumerable<IOrder> orders)
        {
            // A copy, because cancelled orders leave the collection while it would be enumerated.
            foreach (var order in orders.ToArray())
            {
                var command = _tradeCommandFactory.CancelOrderCommand(order);
                ChangeCommandsInProgress(1);
                // Attached before the command runs, so a fast completion cannot be missed.
                command.ToAsyncAction().OnCompleted(result => ChangeCommandsInProgress(-1));
                _tradingCommandService.ExecuteCommandWithNotification(command);
            }
        }

        private void ChangeCommandsInProgress(int change)
        {
            var wasBusy = IsBusy;
            _commandsInProgress += change;
            if (wasBusy != IsBusy)
            {
                IsBusyChanged.Raise();
            }
        }
    }
}
