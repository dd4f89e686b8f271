/*
 * Turns execution events for a market order into fill results. HandlesEvent accepts only events
 * whose order id and position id both equal the ids recorded from the matched response, so events
 * for other orders are skipped. OnExecutionEventReceived then reports a partial fill, reports an
 * error for a cancelled, expired or rejected order, or completes the command.
 */
using Common.Domain;
using Common.Domain.Connection;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading;
using Common.ViewModels.Formatting;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Mobile.LocalizedStrings;

namespace Common.Infrastructure.Server.Trading.Create
{
    public abstract class MarketOrderCommandBase : MarketCommand
    {
        private readonly IProtoExecutionEventErrorExtractor _protoExecutionEventErrorExtractor;

        protected MarketOrderCommandBase(string methodName, ISymbol symbol, TradeSide tradeSide, Size size,
                                         RelativeStopLoss stopLoss, decimal? takeProfitProtection,
                                         ICommunicator communicator,
                                         ITradingPreconditionService tradingPreconditionService,
                                         ISizeFormatter sizeFormatter,
                                         IProtoExecutionEventErrorExtractor protoExecutionEventErrorExtractor,
                                         string channel) :
            base(methodName, tradeSide, symbol, size, stopLoss, takeProfitProtection,
                 communicator,
                 tradingPreconditionService, sizeFormatter, channel)
        {
            _protoExecutionEventErrorExtractor = protoExecutionEventErrorExtractor;
        }
        
        protected override bool HandlesEvent(ProtoExecutionEvent executionEvent, string cmdId)
        {
            var order = executionEvent.Order;
            // Events without an order or a position are rejected before their ids are compared.
            return order != null && order.OrderId == OrderId &&
                   executionEvent.Position != null && executionEvent.Position.PositionId == PositionId;
        }

        protected override void OnExecutionEventReceived(ProtoExecutionEvent executionEvent)
        {
            var order = executionEvent.Order;
            var executionType = executionEvent.ExecutionType;
            // A partial fill stores the executed volume and price and reports a partial fill
            // instead of completing.
            if (executionEvent.IsOrderPartiallyFilled())
            {
                ExecutedVolume = order.ExecutedVolume.ToMoneyFromCents();
                ExecutionPrice = new Quote(Symbol.DigitsInfo, (decimal)order.ExecutionPrice);
                InvokePartialFill(executionEvent.ErrorCode);
            }
            else if (executionType == ProtoExecutionType.OrderCancelled
                     || executionType == ProtoExecutionType.OrderExpired
                     || executionType == ProtoExecutionType.OrderRejected)
            {
                // The error text comes from the extractor rather than from the event's ErrorCode
                // field.
                var error = _protoExecutionEventErrorExtractor.Extract(executionEvent);
                InvokeTradeError(error);
            }
            else
            {
                ExecutedVolume = order.ExecutedVolume.ToMoneyFromCents();
                ExecutionPrice = new Quote(Symbol.DigitsInfo, (decimal)order.ExecutionPrice);
                // OrderPendingExpired still records volume and price but returns without
                // InvokeDone, so the command does not complete on that event; any other remaining
                // type, such as OrderFilled, completes it.
                if (executionType == ProtoExecutionType.OrderPendingExpired)
                    return;

                InvokeDone(executionEvent);
            }
        }
        
        protected override string GetPartialFillCaption()
        {
            return string.Format(MobileStrings.Trading_PartialOrderFilledAt_0, ExecutionPrice);
        }
    }
}
