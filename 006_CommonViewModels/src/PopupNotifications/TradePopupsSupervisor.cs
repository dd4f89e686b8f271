/*
 * Turns each trade command that starts executing into a shown popup. The constructor subscribes to
 * CommandExecuting, and each event asks the factory for a notification bound to that command and
 * shows it. Dispose calls the virtual OnDispose, which detaches the handler. Derived classes that
 * override OnDispose must call the base method, or the subscription stays in place.
 */
namespace Common.ViewModels.PopupNotifications
{
    using System;
    using Common.Domain.Trading;
    using Common.Domain.Trading.Commands;
    using Core.Container;

    /// <summary>
    /// Supervisor for popup notifications related with trading account.
    /// </summary>
    public abstract class TradePopupsSupervisor : ITradePopupsSupervisor, IDisposable
    {
        private readonly IFactory<ITradeCommand, ITradeCommandNotification> _tradeCommandNotificationFactory;
        private readonly ITradingCommandService _tradingCommandService;

        /// <summary>
        /// The class is abstract, so this constructor runs only through a derived class.
        /// </summary>
        public TradePopupsSupervisor(ITradingCommandService tradingCommandService,
                                     IFactory<ITradeCommand, ITradeCommandNotification> tradeCommandNotificationFactory)
        {
            _tradeCommandNotificationFactory = tradeCommandNotificationFactory;
            _tradingCommandService = tradingCommandService;

            _tradingCommandService.CommandExecuting += OnCommandExecuting;
        }

        /// <summary>
        /// Invoked when <see cref="ITradeCommand"/> has started execution.
        /// </summary>
        /// <param name="command">The trade command which has started execution.</param>
        private void OnCommandExecuting(ITradeCommand command)
        {
            // A new notification is created and shown for each command, and the supervisor keeps
            // no reference to it.
            _tradeCommandNotificationFactory
                .Create(command)
                .Show();
        }

        public void Dispose()
        {
            OnDispose();
        }

        protected virtual void OnDispose()
        {
            _tradingCommandService.CommandExecuting -= OnCommandExecuting;
        }
    }
}
