/*
 * Provides shared behaviour for market-style trade commands: it stores side, size, a relative stop
 * loss and a take profit in pips, and interprets the server's replies. A reply matched by command
 * id is either an order error event, which records the order id and raises a trade error, or an
 * execution event. An execution event that carries an error code also raises a trade error.
 * Otherwise the position and order ids are stored, and the execution type decides between raising
 * OrderAccepted and passing a fill to OnExecutionEventReceived. Derived classes supply OrderType,
 * the request and fill handling, while the message overrides build the localized texts.
 */
using System;
using Common.Domain;
using Common.Domain.Application.Themes;
using Common.Domain.Connection;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Infrastructure.Server.Trading.MessageBuilding;
using Common.Infrastructure.Server.Translators;
using Common.ViewModels.Formatting;
using Core.Connection.Protobuf.Server.Common;
using Mobile.LocalizedStrings;

namespace Common.Infrastructure.Server.Trading.Create
{
    public abstract class MarketCommand : TradeCommandBase, IMarketCommand
    {
        private readonly ISizeFormatter _sizeFormatter;

        public abstract OrderType OrderType { get; }

        protected MarketCommand(string methodName, TradeSide tradeSide, ISymbol symbol, Size size,
                                RelativeStopLoss stopLoss, decimal? takeProfitProtection,
                                ICommunicator communicator, ITradingPreconditionService tradingPreconditionService,
                                ISizeFormatter sizeFormatter, string channel) :
            base(symbol, communicator, tradingPreconditionService)
        {
            MethodName = methodName;
            TakeProfitProtection = takeProfitProtection;
            Channel = channel;
            TradeSide = tradeSide;
            Size = size;
            StopLoss = stopLoss;
            _sizeFormatter = sizeFormatter;
        }

        /// <summary>
        /// Take-profit distance in domain pips; null means no take profit.
        /// </summary>
        public decimal? TakeProfitProtection { get; }

        /// <summary>
        ///     Formatted string with quantity localized keyword and actual size.
        /// </summary>
        public string QuantityOrVolumeString => _sizeFormatter.Format(Size, Symbol);
        /// <summary>
        /// Set by derived classes from the execution event; the filled, complete and partial-fill
        /// texts show it.
        /// </summary>
        public Quote ExecutionPrice { get; protected set; }
        public decimal ExecutedVolume { get; protected set; }
        public long OrderId { get; set; }
        public string Channel { get; }
        /// <summary>
        /// Taken from a successful matched execution event; together with OrderId it lets derived
        /// classes recognize later events for this order.
        /// </summary>
        public long PositionId { get; private set; }
        public TradeSide TradeSide { get; }

        public string MethodName { get; }

        public bool HasStopLoss => StopLoss != null;

        public bool HasTakeProfit => TakeProfitProtection.HasValue;
        public event OrderAcceptedEventHandler<ICreateOrderCommand> OrderAccepted;
        public Size Size { get; }
        public RelativeStopLoss StopLoss { get; }

        public string ExecutionTypeFromDoneEvent { get; private set; }

        /// <summary>
        /// Sealed, and only records the execution type name. Unlike in the pending-order commands,
        /// OrderAccepted is raised from OnMatchedByCmdIdResponse, not here.
        /// </summary>
        protected sealed override void OnDone(ProtoExecutionEvent executionEvent)
        {
            ExecutionTypeFromDoneEvent = executionEvent.ExecutionType.ToString();
        }


        /// <summary>
        /// Error events for other commands are ignored; a matching one goes to the base handling
        /// first and then raises a trade error with its code.
        /// </summary>
        protected override void OnProtoOrderErrorEventReceivedInternal(ProtoOrderErrorEvent orderErrorEvent, string cmdId)
        {
            if (ClientMessageId == cmdId)
            {
                base.OnProtoOrderErrorEventReceivedInternal(orderErrorEvent, cmdId);
                InvokeTradeError(orderErrorEvent.ErrorCode);
            }
        }

        /// <summary>
        /// The response must be a ProtoOrderErrorEvent or a ProtoExecutionEvent; any other type
        /// makes the cast below throw InvalidCastException.
        /// </summary>
        protected override void OnMatchedByCmdIdResponse(object response)
        {
            var errEvent = response as ProtoOrderErrorEvent;
            if (errEvent != null)
            {
                OrderId = errEvent.OrderId;
                InvokeTradeError(errEvent.ErrorCode);
            }
            else
            {
                var executionEvent = (ProtoExecutionEvent)response;
                var executionEventError = executionEvent.ErrorCode;
                // A non-empty error code on an execution event is treated as a failure, and no ids
                // are recorded.
                if (!string.IsNullOrEmpty(executionEventError))
                {
                    InvokeTradeError(executionEventError);
                }
                else
                {
                    // The ids are stored before the switch, so execution types other than
                    // OrderAccepted and OrderFilled still record them, and later events can be
                    // matched against them.
                    PositionId = executionEvent.Position.PositionId;
                    OrderId = executionEvent.Order.OrderId;
                    switch(executionEvent.ExecutionType)
                    {
                        case ProtoExecutionType.OrderAccepted:
                            OrderAccepted?.Invoke(this, executionEvent.GetUpdateTimeAsString());
                            break;
                        case ProtoExecutionType.OrderFilled:
                            OnExecutionEventReceived(executionEvent);
                            break;
                    }
                    
                }
            }
        }

        protected override string GetInProgressMessage()
        {
            var messageFormat = MobileStrings.Trading_YourRequestTo_0_1_Of_2_IsBeingFilled;
            return string.Format(messageFormat, TradeSide.ToString().ToUpper(),
                                 _sizeFormatter.Format(Size, Symbol), SymbolName);
        }

        protected override string GetErrorMessage()
        {
            return this.GetFormattedErrorMessage();
        }

        protected override string GetExecutedMessage()
        {
            var messageFormat = MobileStrings.Trading_YourRequestTo_0_1_Of_2_WasFilledAtVWAP_3_;
            return string.Format(messageFormat, TradeSide.ToString().ToUpper(),
                                 _sizeFormatter.Format(Size, Symbol), SymbolName, ExecutionPrice);
        }

        /// <summary>
        /// Text used when a market range order's criteria were not met.
        /// </summary>
        protected override string GetRejectedMessage()
        {
            var messageFormat = MobileStrings.Trading_YourMarketRangeOrderTo_0_1_of_2_WasNotFilledTheCriteriaYouSetWasNotMet;
            return string.Format(messageFormat, TradeSide.ToString().ToUpper(),
                                 _sizeFormatter.Format(Size, Symbol), SymbolName);
        }

        protected override string GetCompleteCaption()
        {
            return string.Format(MobileStrings.Trading_OrderFilledAt_0, ExecutionPrice);
        }

        protected override string GetRejectedCaption()
        {
            return MobileStrings.Trading_OrderNotFilled;
        }

        protected override string GetPartialFillCaption()
        {
            return string.Format(MobileStrings.Trading_PartialOrderFilledAt_0, ExecutionPrice);
        }

        protected override string GetPartialFillMessage()
        {
            var messageFormat = MobileStrings.Trading_YourRequestTo_0_1_Of_2_WasPartialyFilledAtVWAP_3_;
            return string.Format(messageFormat, TradeSide.ToString().ToUpper(),
                                 _sizeFormatter.Format(Size, Symbol), SymbolName, 
                                 ExecutionPrice, _sizeFormatter.Format(ExecutedVolume, Symbol, true));
        }
        /// <summary>
        /// Converts a pips value with this symbol's digit info; MarketOrderCommand uses it for both
        /// the stop-loss and take-profit distances.
        /// </summary>
        protected long PipsToRelative(decimal value)
        {
            return value.DomainPipsToRelativePips(Symbol.DigitsInfo);
        }
    }
}
