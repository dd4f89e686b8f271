/*
 * Base for pending-order commands that finish on the single response matched to their command id.
 * A response that is not an execution event is reported as a trade error, using the code from a
 * ProtoOrderErrorEvent if there is one. An execution event of an unexpected type is also a trade
 * error. Otherwise PrepareToDoneInvoke runs before InvokeDone.
 */
using Common.Domain.Connection;
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Trading.Create
{
    public abstract class PendingOrderCommandBase : TradeCommandBase
    {
        protected PendingOrderCommandBase(ISymbol symbol, ICommunicator communicator, ITradingPreconditionService tradingPreconditionService)
            : base(symbol, communicator, tradingPreconditionService)
        {
        }

        protected abstract ProtoExecutionType ExpectedExecutionTypeForInvokeDone { get; }

        protected override void OnMatchedByCmdIdResponse(object response)
        {
            if (!(response is ProtoExecutionEvent executionEvent))
            {
                var proto = response as ProtoOrderErrorEvent;
                InvokeTradeError(proto?.ErrorCode);
                return;
            }

            if (executionEvent.ExecutionType != ExpectedExecutionTypeForInvokeDone)
            {
                InvokeTradeError(executionEvent.ErrorCode);
                return;
            }

            PrepareToDoneInvoke(executionEvent);

            InvokeDone(executionEvent);
        }

        /// <summary>
        /// Hook for subclasses to record data from the event before done is reported. It does
        /// nothing by default.
        /// </summary>
        protected virtual void PrepareToDoneInvoke(ProtoExecutionEvent executionEvent)
        {
        }
    }
}
