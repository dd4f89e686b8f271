/*
 * Tracks order submission and acceptance for trading commands run by a trader. The constructor
 * subscribes only to CommandExecuting. When a create-order or close-position command starts on the
 * non-cBot channel, the monitor tracks OrderSubmitted, attaches handlers to that command's outcome
 * events, and records the command in _pendingCommands. Whichever outcome arrives first (error,
 * acceptance or done) detaches the handlers and removes the command; acceptance and done also
 * track OrderAccepted. Dispose detaches from the service and from every command still pending.
 */
using Common.Domain;
using Common.Domain.Account;
using Common.Domain.Analytic;
using Common.Domain.Analytic.Events.Trading;
using Common.Domain.Application.Configuration;
using Common.Domain.Connection;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Core.Container.Attributes;
using System.Collections.Generic;
using InstanceKind = Core.Container.Attributes.InstanceKind;

namespace Common.Infrastructure.Analytic.Monitors.Trading
{
    [Export(InstanceKind.Single, typeof(ITradingAnalyticMonitor))]
    public class TradingAnalyticMonitor : ITradingAnalyticMonitor
    {
        private readonly ITradingCommandService _tradingCommandService;
        private readonly IAnalyticService _analyticService;
        private readonly IServerConnectionStatusProvider _serverConnectionStatusProvider;
        private readonly IOrderTypeForAnalyticProvider _orderTypeForAnalyticProvider;
        private readonly IChannelProvider _channelProvider;

        /// <summary>
        /// Holds the commands that still have handlers attached, so Dispose can detach from
        /// commands still in progress. Each outcome handler removes its command.
        /// </summary>
        private readonly HashSet<ITradeCommand> _pendingCommands = new HashSet<ITradeCommand>();
        public TradingAnalyticMonitor(
            ITradingCommandService tradingCommandService,
            IAnalyticService analyticService,
            IServerConnectionStatusProvider serverConnectionStatusProvider,
            IOrderTypeForAnalyticProvider orderTypeForAnalyticProvider,
            IChannelProvider channelProvider)
        {
            _tradingCommandService = tradingCommandService;
            _analyticService = analyticService;
            _serverConnectionStatusProvider = serverConnectionStatusProvider;
            _orderTypeForAnalyticProvider = orderTypeForAnalyticProvider;
            _channelProvider = channelProvider;

            _tradingCommandService.CommandExecuting += OnCommandExecuting;
        }
        private void OnCommandExecuting(ITradeCommand tradeCommand)
        {
            // When the current user is not TraderCredentials, including when it is null, nothing
            // is tracked and no handlers are attached.
            if (!(_serverConnectionStatusProvider.CurrentUser is TraderCredentials currentUser))
            {
                return;
            }
            // ICreateOrderCommand is tested first, so a command that implements both interfaces
            // takes the create-order path.
            switch (tradeCommand)
            {
                case ICreateOrderCommand createOrderCommand:
                    OnCreateOrderCommandExecuting(createOrderCommand, currentUser);
                    break;
                case IClosePositionCommand closePositionCommand:
                    OnClosePositionCommandExecuting(closePositionCommand, currentUser);
                    break;
                default:
                    // ignore other commands
                    break;
            }
        }
        private void OnClosePositionCommandExecuting(IClosePositionCommand command, TraderCredentials currentUser)
        {
            // Only commands on the channel returned for isCBot false are tracked. Commands
            // on any other channel are ignored entirely.
            if (command.Channel != _channelProvider.GetChannel(isCBot: false))
            {
                return;
            }
            // Closing a position submits the opposite side. A Buy position is reported as a Sell
            // order, with isClosingOrder true and no stop loss or take profit.
            var analyticEvent = new OrderSubmittedAnalyticEvent(
                command.SymbolName,
                command.SubmittedSize.Volume,
                _orderTypeForAnalyticProvider.GetOrderTypeForClosePositionRequest(),
                command.MethodName,
                currentUser,
                command.Position.TradeSide.Invert(),
                isClosingOrder: true,
                hasStopLoss: false,
                hasTakeProfit: false
            );

            _analyticService.Track(analyticEvent);
            command.Error += OnOrderError;
            // Close commands report acceptance only through OrderAccepted. No Done handler is
            // attached on this path.
            command.OrderAccepted += OnClosePositionOrderAccepted;
            _pendingCommands.Add(command);
        }
        private void OnCreateOrderCommandExecuting(ICreateOrderCommand command, TraderCredentials currentUser)
        {
            // As with close commands, a command on any channel other than the isCBot false channel
            // is ignored and never added to _pendingCommands.
            if (command.Channel != _channelProvider.GetChannel(isCBot: false))
            {
                return;
            }
            var isClosing = IsClosing(command);

            var analyticEvent = new OrderSubmittedAnalyticEvent(
                command.SymbolName,
                command.Size.Volume,
                _orderTypeForAnalyticProvider.GetOrderType(command),
                command.MethodName,
                currentUser,
                command.TradeSide,
                isClosing,
                command.HasStopLoss,
                command.HasTakeProfit
                );

            _analyticService.Track(analyticEvent);

            command.Error += OnOrderError;
            // Market commands signal acceptance through OrderAccepted, and the other create
            // commands through Done. UnsubscribeFromCommand must make the same distinction to
            // detach the right handler.
            if (command is IMarketCommand marketCommand)
            {
                marketCommand.OrderAccepted += OnOrderAccepted;
            }
            else
            {
                command.Done += OnOrderDone;
            }
            _pendingCommands.Add(command);
        }

        /// <summary>
        /// Returns true only when the command affects an existing position and its side differs
        /// from that position's side. For example, a Sell against a Buy position returns true. A
        /// command with no position, or one that is not IAffectingPositionVolumeCommand, returns
        /// false.
        /// </summary>
        private static bool IsClosing(ICreateOrderCommand tradeCommand)
        {
            if (tradeCommand is IAffectingPositionVolumeCommand command)
            {
                if (command.Position is { } position)
                {
                    return position.TradeSide != tradeCommand.TradeSide;
                }
            }
            return false;
        }

        /// <summary>
        /// A failed order only releases the command; no event is tracked for the failure.
        /// </summary>
        private void OnOrderError(ITradeCommand command, OrderErrorEventArgs eventArgs)
        {
            UnsubscribeAndRemove(command);
        }

        private void OnOrderAccepted(ICreateOrderCommand command, string updateTime)
        {
            // The command is released before the user check, so it leaves _pendingCommands even if
            // the accepted event is skipped. The user is read again at this point, so the event
            // carries whoever is logged in when acceptance arrives.
            UnsubscribeAndRemove(command);

            if (!(_serverConnectionStatusProvider.CurrentUser is TraderCredentials currentUser))
            {
                return;
            }
            var isClosing = IsClosing(command);
            var analyticEvent = new OrderAcceptedAnalyticEvent(
                command.SymbolName,
                command.Size.Volume,
                _orderTypeForAnalyticProvider.GetOrderType(command),
                command.MethodName,
                currentUser,
                command.TradeSide,
                isClosing,
                command.HasStopLoss,
                command.HasTakeProfit
                );

            _analyticService.Track(analyticEvent);
        }

        private void OnClosePositionOrderAccepted(IClosePositionCommand command, string updateTime)
        {
            UnsubscribeAndRemove(command);

            // If the user is no longer a trader by the time acceptance arrives, no accepted event
            // is sent, although the submitted event was already tracked.
            if (!(_serverConnectionStatusProvider.CurrentUser is TraderCredentials currentUser))
            {
                return;
            }

            // The values mirror the submitted event, with an inverted side, isClosingOrder true,
            // and no stop loss or take profit.
            var analyticEvent = new OrderAcceptedAnalyticEvent(
                command.SymbolName,
                command.SubmittedSize.Volume,
                _orderTypeForAnalyticProvider.GetOrderTypeForClosePositionRequest(),
                command.MethodName,
                currentUser,
                command.Position.TradeSide.Invert(),
                isClosingOrder: true,
                hasStopLoss: false,
                hasTakeProfit: false
                );

            _analyticService.Track(analyticEvent);
        }

        private void OnOrderDone(ITradeCommand command)
        {
            UnsubscribeAndRemove(command);

            if (!(_serverConnectionStatusProvider.CurrentUser is TraderCredentials currentUser))
            {
                return;
            }

            // Done is attached only to create-order commands. This check guards the cast, and any
            // other command is released without an event.
            if (!(command is ICreateOrderCommand createOrderCommand))
            {
                return;
            }

            var isClosing = IsClosing(createOrderCommand);
            var analyticEvent = new OrderAcceptedAnalyticEvent(
                createOrderCommand.SymbolName,
                createOrderCommand.Size.Volume,
                _orderTypeForAnalyticProvider.GetOrderType(createOrderCommand),
                createOrderCommand.MethodName,
                currentUser,
                createOrderCommand.TradeSide,
                isClosing,
                createOrderCommand.HasStopLoss,
                createOrderCommand.HasTakeProfit
            );
            _analyticService.Track(analyticEvent);
        }

        private void UnsubscribeAndRemove(ITradeCommand command)
        {
            UnsubscribeFromCommand(command);
            _pendingCommands.Remove(command);
        }

        private void UnsubscribeFromPendingCommands()
        {
            // Each command is detached inside the loop and the set is cleared once afterward.
            // Removing entries during the foreach would throw.
            foreach (var tradeCommand in _pendingCommands)
            {
                UnsubscribeFromCommand(tradeCommand);
            }
            _pendingCommands.Clear();
        }

        private void UnsubscribeFromCommand(ITradeCommand command)
        {
            command.Error -= OnOrderError;

            // The cases mirror the subscriptions made at submission: market and close commands
            // detach their OrderAccepted handler, and other create commands detach Done.
            switch (command)
            {
                case IMarketCommand marketCommand:
                    marketCommand.OrderAccepted -= OnOrderAccepted;
                    break;
                case IClosePositionCommand closePositionCommand:
                    closePositionCommand.OrderAccepted -= OnClosePositionOrderAccepted;
                    break;
                default:
                    command.Done -= OnOrderDone;
                    break;
            }
        }

        public void Dispose()
        {
            // Detaching from the service first means no new command can enter _pendingCommands
            // while the pending ones are being released.
            _tradingCommandService.CommandExecuting -= OnCommandExecuting;

            UnsubscribeFromPendingCommands();
        }
    }

}
