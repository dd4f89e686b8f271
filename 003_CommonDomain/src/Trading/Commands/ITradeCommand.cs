/*
 * Base contract for every trade command. Callers call Execute and learn the outcome from Done or
 * Error, from State, and from the error code and message strings.
 */
using System;
using Common.Domain.Symbols;

namespace Common.Domain.Trading.Commands
{
    public interface ITradeCommand
    {
        event Action<ITradeCommand> Done;
        event Action<ITradeCommand, OrderErrorEventArgs> Error;
        TradeCommandState State { get; }
        string SymbolName { get; }
        ISymbol Symbol { get; }
        ErrorCode? ErrorCode { get; }
        string Message { get; }
        string Caption { get; }
        string ServerErrorMessage { get; }
        bool IsInProgress { get; }
        string UpdateTimeFromDoneEvent { get; }
        string ClientMessageId { get; }
        void Execute();
    }
}
