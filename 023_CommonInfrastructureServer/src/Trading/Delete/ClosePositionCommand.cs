/*
 * Closes all or part of an open position through a server request and tracks the server's replies
 * until the close fills or fails. The factory builds the command with the size, optional desired
 * VWAP, tolerance flag and counter-position id. GetOrderRequest turns these into a
 * ProtoClosePositionReq. The first reply matched by command id sets OrderId and may raise
 * OrderAccepted. Later execution events are filtered by position and order id, and they update
 * ClosePrice and ExecutedVolume before reporting partial fill, done or error. The message methods
 * read that state, so captions built before a fill see no close price.
 */
using Common.Domain.Application.Configuration.Elronex;
using Common.Domain.Application.Themes;
using Common.Domain.Connection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Symbols.Quotes;
using Common.Domain.Trading;
using Common.Domain.Trading.Commands;
using Common.Domain.Trading.Parameters;
using Common.Domain.Trading.Positions;
using Common.Infrastructure.Server.Trading.MessageBuilding;
using Common.ViewModels.Formatting;
using Core.Connection.Protobuf.Common.Extensions;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Connection;
using Mobile.LocalizedStrings;

namespace Common.Infrastructure.Server.Trading.Delete
{
    public class ClosePositionCommand : TradeCommandBase, IClosePositionCommand
    {
        /// <summary>
        /// The four nullable fields below are copied into the request only when they hold a value;
        /// otherwise the protobuf defaults are left untouched.
        /// </summary>
        private readonly bool? _checkTolerance;
        private readonly long? _closeWithPositionId;
        private readonly ICurrentThemeService _currentThemeService;
        private readonly decimal? _desiredVwap;
        private readonly IElronexBuildConfiguration _elronexBuildConfiguration;
        private readonly ISizeFormatter _sizeFormatter;

        public ClosePositionCommand(string channel, ISymbol symbol, IPosition position, Size size, bool partial, decimal? desiredVwap,
            ICommunicator communicator, ITradingPreconditionService tradingPreconditionService, ISizeFormatter sizeFormatter, string methodName,
            ICurrentThemeService currentThemeService, bool? checkTolerance, long? closeWithPositionId, IElronexBuildConfiguration elronexBuildConfiguration)
            : base(symbol, communicator, tradingPreconditionService)
        {
            Position = position;
            Channel = channel;
            SubmittedSize = size;
            _desiredVwap = desiredVwap;
            _sizeFormatter = sizeFormatter;
            IsPartial = partial;
            MethodName = methodName;
            _currentThemeService = currentThemeService;
            _checkTolerance = checkTolerance;
            _closeWithPositionId = closeWithPositionId;
            _elronexBuildConfiguration = elronexBuildConfiguration;
        }

        public Size SubmittedSize { get; }

        public string Channel { get; }

        public string MethodName { get; }

        public event OrderAcceptedEventHandler<IClosePositionCommand> OrderAccepted;

        /// <summary>
        /// OrderId stays at 0 until OnMatchedByCmdIdResponse stores the id the server assigned.
        /// HandlesEvent compares against it.
        /// </summary>
        public long OrderId { get; private set; }

        public string SubmittedSizeString => _sizeFormatter.Format(SubmittedSize, Symbol);

        public decimal ExecutedVolume { get; private set; }

        public bool IsPartial { get; }

        public Quote ClosePrice { get; private set; }

        public IPosition Position { get; }

        private void RaiseOrderAccepted(IClosePositionCommand marketCommand, string updateTime)
        {
            OrderAccepted?.Invoke(marketCommand, updateTime);
        }

        protected override object GetOrderRequest()
        {
            var closePositionReq = new ProtoClosePositionReq();
            closePositionReq.PositionId = Position.Id;
            closePositionReq.Channel = Channel;
            // The method name is sent with the current theme added by the analytics helper, not as
            // passed in.
            closePositionReq.Method = UpdateRequestMethodWithAnalyticThemeService.AddTheme(MethodName, _currentThemeService);
            // Only one of Stake or Volume is set. Any size kind other than Stake is sent as
            // Volume.
            if (SubmittedSize.Kind == DomainSizeKind.Stake)
            {
                closePositionReq.Stake = SubmittedSize.Stake.ToProtoMoney();
            }
            else
            {
                closePositionReq.Volume = SubmittedSize.Volume.ToProtoMoney();
            }

            if (_desiredVwap.HasValue)
            {
                // The desired VWAP is held as decimal but sent as double, so it may lose precision
                // in the message.
                closePositionReq.DesiredVWAP = (double) _desiredVwap.Value;
            }

            if (_checkTolerance.HasValue)
            {
                closePositionReq.CheckTolerance = _checkTolerance.Value;
            }

            if (_closeWithPositionId.HasValue)
            {
                closePositionReq.CloseWithPID = _closeWithPositionId.Value;
            }

            return closePositionReq;
        }

        /// <summary>
        /// An event belongs to this command only when both its position id and its order id match.
        /// A missing Position or Order in the event makes the comparison false, so such events are
        /// ignored.
        /// </summary>
        protected override bool HandlesEvent(ProtoExecutionEvent executionEvent, string cmdId)
        {
            if (executionEvent.Position?.PositionId != Position.Id)
            {
                return false;
            }

            return executionEvent.Order?.OrderId == OrderId;
        }

        protected override void OnExecutionEventReceived(ProtoExecutionEvent executionEvent)
        {
            var order = executionEvent.Order;
            // The partial-fill check comes first so that a partially filled order updates the
            // price and volume and reports progress without being treated as finished.
            if (executionEvent.IsOrderPartiallyFilled())
            {
                ClosePrice = new Quote(Symbol.DigitsInfo, (decimal) order.ExecutionPrice);
                ExecutedVolume = order.ExecutedVolume.ToMoneyFromCents();
                InvokePartialFill(executionEvent.ErrorCode);
                return;
            }

            // Cancelled, expired, replace-rejected and rejected orders all end the command as
            // errors.
            if (executionEvent.ExecutionType == ProtoExecutionType.OrderCancelled
                || executionEvent.ExecutionType == ProtoExecutionType.OrderExpired
                || executionEvent.ExecutionType == ProtoExecutionType.OrderReplaceRejected
                || executionEvent.ExecutionType == ProtoExecutionType.OrderRejected)
            {
                // With no server error code there is nothing to map, so the execution type's name
                // is reported as an unknown error instead.
                if (string.IsNullOrWhiteSpace(executionEvent.ErrorCode))
                {
                    InvokeError(TradeCommandOrderErrorType.UnknownError, executionEvent.ExecutionType.ToString());
                    return;
                }

                InvokeTradeError(executionEvent.ErrorCode);
                return;
            }

            // A full fill records the final execution price as a Quote using the symbol's digits
            // and stores the executed volume before InvokeDone. This lets the done messages show
            // them. Any other execution type is ignored here.
            if (executionEvent.ExecutionType == ProtoExecutionType.OrderFilled)
            {
                ClosePrice = new Quote(Symbol.DigitsInfo, (decimal) order.ExecutionPrice);
                ExecutedVolume = order.ExecutedVolume.ToMoneyFromCents();
                InvokeDone(executionEvent);
            }
        }

        /// <summary>
        /// The cmdId response is either an order error event or an execution event. Any other
        /// object type makes the cast below throw.
        /// </summary>
        protected override void OnMatchedByCmdIdResponse(object response)
        {
            if (response is ProtoOrderErrorEvent protoOrderErrorEvent)
            {
                // OrderId is stored even on error, so the error text and later events can refer to
                // the server's order.
                OrderId = protoOrderErrorEvent.OrderId;
                InvokeTradeError(protoOrderErrorEvent.ErrorCode);
                return;
            }

            var protoExecutionEvent = (ProtoExecutionEvent) response;
            var protoOrder = protoExecutionEvent.Order;
            OrderId = protoOrder.OrderId;
            var errorCode = protoExecutionEvent.ErrorCode;
            if (!string.IsNullOrEmpty(errorCode))
            {
                InvokeTradeError(errorCode);
                return;
            }

            // Only an OrderAccepted execution raises OrderAccepted, passing the server's update
            // time as a string. Other execution types without an error code raise nothing here.
            if (protoExecutionEvent.ExecutionType == ProtoExecutionType.OrderAccepted)
            {
                RaiseOrderAccepted(this, protoExecutionEvent.GetUpdateTimeAsString());
            }
        }


        /// <summary>
        /// IsPartial switches between the partial-close and full-close templates. Both take the
        /// formatted submitted size and the symbol name.
        /// </summary>
        protected override string GetInProgressMessage()
        {
            return string.Format(IsPartial ?
                MobileStrings.Trading_YourRequestToClose_0_Of_1_FromPositionIsBeingFilled :
                MobileStrings.Trading_YourRequestToClosePosition_0_Of_1_IsBeingFilled,
                SubmittedSizeString,
                SymbolName
            );
        }

        /// <summary>
        /// The error text is built by a GetFormattedErrorMessage extension, with the broker flag
        /// read from the build configuration.
        /// </summary>
        protected override string GetErrorMessage()
        {
            return this.GetFormattedErrorMessage(_elronexBuildConfiguration.IsElronexBroker);
        }

        protected override string GetExecutedMessage()
        {
            return string.Format(IsPartial ?
                MobileStrings.Trading_YourRequestToClose_0_Of_1_FromPositionWasFilledAtVWAP_2_ :
                MobileStrings.Trading_YourRequestToClosePosition_0_Of_1_WasFilledAtVWAP_2_,
                SubmittedSizeString,
                SymbolName,
                ClosePrice
            );
        }

        protected override string GetCompleteCaption()
        {
            return string.Format(MobileStrings.Trading_OrderFilledAt_0, ClosePrice);
        }

        protected override string GetPartialFillCaption()
        {
            return string.Format(MobileStrings.Trading_PartialOrderFilledAt_0, ClosePrice);
        }

        /// <summary>
        /// Unlike the other messages, this one also passes the executed volume as a fourth format
        /// argument. It is formatted through the size formatter with its extra flag set to true.
        /// </summary>
        protected override string GetPartialFillMessage()
        {
            return string.Format(MobileStrings.Trading_YourRequestToClosePosition_0_Of_1_WasPartiallyFilledAtVWAP_2_,
                _sizeFormatter.Format(SubmittedSize, Symbol),
                SymbolName,
                ClosePrice,
                _sizeFormatter.Format(ExecutedVolume, Symbol, true));
        }
    }
}
