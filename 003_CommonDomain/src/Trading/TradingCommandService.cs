/*
 * Runs trade commands under a concurrency limit and reports how each one ends. Both public entry
 * points start a command at once while the execution strategy allows it, and queue it otherwise;
 * the notifying entry point also raises CommandExecuting first. When a command raises Done or
 * Error, the service unsubscribes, frees the command's slot, raises CommandExecuted with the
 * result and starts the oldest queued command. Silent commands raise CommandExecuted only when
 * they fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Common.Domain.Trading.Commands;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Trading
{
    [Export(InstanceKind.Single, typeof(ITradingCommandService))]
    public class TradingCommandService : ITradingCommandService
    {
        /// <summary>
        /// Membership suppresses CommandExecuted only on success, and each entry is removed when
        /// its command finishes.
        /// </summary>
        private readonly HashSet<ITradeCommand> _commandsToExecuteSilently = new HashSet<ITradeCommand>();

        private readonly ICommandExecutionStrategy _commandExecutionStrategy;

        private readonly ITradeErrorProcessingService _errorProcessingService;

        /// <summary>
        /// Commands that have started but not yet finished; its count is what the strategy checks.
        /// </summary>
        private readonly HashSet<ITradeCommand> _executingCommands = new HashSet<ITradeCommand>();

        /// <summary>
        /// First in, first out: one entry starts per finished command, since each finished command
        /// frees exactly one slot.
        /// </summary>
        private readonly Queue<ITradeCommand> _waitingCommands = new Queue<ITradeCommand>();

        public event Action<ITradeCommand> CommandExecuting;

        public event Action<ITradeCommand, TradeOperationResult> CommandExecuted;

        public TradingCommandService(ITradeErrorProcessingService errorProcessingService, ICommandExecutionStrategy commandExecutionStrategy)
        {
            _errorProcessingService = errorProcessingService;
            _commandExecutionStrategy = commandExecutionStrategy;
        }

        public void ExecuteCommandWithNotification(ITradeCommand tradeCommand)
        {
            ExecuteCommand(tradeCommand, TradeCommandExecutionMode.WithNotification);
        }

        public void ExecuteCommandSilently(ITradeCommand tradeCommand)
        {
            ExecuteCommand(tradeCommand, TradeCommandExecutionMode.Silent);
        }

        private void ExecuteCommand(ITradeCommand tradeCommand, TradeCommandExecutionMode tradeCommandExecutionMode)
        {
            bool executeCommandSilently = tradeCommandExecutionMode == TradeCommandExecutionMode.Silent;
            if (tradeCommandExecutionMode != TradeCommandExecutionMode.Silent)
            {
                CommandExecuting.Raise(tradeCommand);
            }
            
            if (_commandExecutionStrategy.CanExecuteCommand(_executingCommands.Count))
            {
                ImmediateExecuteCommand(tradeCommand);
            }
            else
            {
                _waitingCommands.Enqueue(tradeCommand);
            }

            if (executeCommandSilently)
            {
                _commandsToExecuteSilently.Add(tradeCommand);
            }
        }

        private void ImmediateExecuteCommand(ITradeCommand command)
        {
            command.Done += OnCommandDone;
            command.Error += OnCommandError;

            _executingCommands.Add(command);
            // The handlers and the executing entry are in place before Execute, so a command that
            // finishes during Execute is still handled.
            command.Execute();
        }

        /// <summary>
        /// sender is cast to ITradeCommand, so the Error event must pass the command itself as
        /// sender.
        /// </summary>
        private void OnCommandError(object sender, OrderErrorEventArgs e)
        {
            var errorMessage = e.ErrorMessage;
            if (!string.IsNullOrEmpty(errorMessage))
            {
                _errorProcessingService.Report(errorMessage);
            }

            // Example: an error carrying TradeNoMoney is reported as NoMoney, and one with no
            // code, or with a code absent from the table, as Unknown.
            OnCommandExecuted((ITradeCommand) sender, e.ErrorCode?.ToTradeOperationResult() ?? TradeOperationResult.Unknown);
        }

        private void OnCommandDone(ITradeCommand tradeCommand)
        {
            OnCommandExecuted(tradeCommand);
        }

        private void OnCommandExecuted(ITradeCommand tradeCommand, TradeOperationResult result = TradeOperationResult.Successful)
        {
            tradeCommand.Done -= OnCommandDone;
            tradeCommand.Error -= OnCommandError;

            _executingCommands.Remove(tradeCommand);

            // Example: a silent command that succeeds raises nothing, while a silent command that
            // fails, or any notifying command, raises CommandExecuted.
            if (HasErrorOrNotSilent(tradeCommand, result))
            {
                CommandExecuted.Raise(tradeCommand, result);
            }

            _commandsToExecuteSilently.Remove(tradeCommand);

            ExecuteWaitingCommand();
        }

        private bool HasErrorOrNotSilent(ITradeCommand tradeCommand, TradeOperationResult result)
        {
            return result != TradeOperationResult.Successful || !_commandsToExecuteSilently.Contains(tradeCommand);
        }

        private void ExecuteWaitingCommand()
        {
            if (_waitingCommands.Count == 0)
            {
                return;
            }

            var command = _waitingCommands.Dequeue();
            ImmediateExecuteCommand(command);
        }
    }
}
