/*
 * Declares running trade commands either with notification or silently, plus events for a command
 * that is executing and for an executed command with its result.
 */
using System;
using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading
{
    public interface ITradingCommandService
    {
        event Action<ITradeCommand, TradeOperationResult> CommandExecuted;
        event Action<ITradeCommand> CommandExecuting;
        void ExecuteCommandWithNotification(ITradeCommand tradeCommand);
        void ExecuteCommandSilently(ITradeCommand tradeCommand);
    }
}
