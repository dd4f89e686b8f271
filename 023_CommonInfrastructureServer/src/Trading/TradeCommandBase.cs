/*
 * Base for one-shot trade commands that send a request built by a subclass and then follow the
 * server's execution events until a terminal outcome. Execute checks connectivity and trading
 * preconditions, sends the request and watches the communicator's readiness. Only after a
 * successful response does it register callbacks for execution and order-error events. Those
 * events are filtered, then passed to subclass hooks, which end the command through InvokeDone,
 * InvokeRejected, InvokeError or InvokePartialFill. Each of these sets State, raises Done or
 * Error, and unregisters every callback. Message and Caption are chosen from State through
 * overridable per-state methods.
 */
namespace Common.Infrastructure.Server.Trading
{
    using System;
    using System.Linq;
    using Common.Domain.Connection;
    using Common.Domain.Extensions;
    using Common.Domain.Promises.Requests;
    using Common.Domain.Symbols;
    using Common.Domain.Trading;
    using Common.Domain.Trading.Commands;
    using Common.Infrastructure.Server.Extensions;
    using Core.Connection.Protobuf.Common;
    using Core.Connection.Protobuf.Server.Common;
    using Core.Framework.Extension.Extensions;
    using JetBrains.Annotations;
    using Mobile.LocalizedStrings;
    using TradingErrorCode = Common.Domain.Trading.ErrorCode;

    public abstract class TradeCommandBase : ITradeCommand
    {
        /// <summary>
        /// Events of these types are dropped before HandlesEvent or any error check sees them.
        /// </summary>
        private static readonly ProtoExecutionType[] _executionTypesToSkip =
            {
                ProtoExecutionType.OrderAccepted,
                ProtoExecutionType.Swap
            };

        /// <summary>
        /// Null until Execute sends the request, so ClientMessageId is null before that and also
        /// when preconditions fail.
        /// </summary>
        [CanBeNull]
        private IServerRequest _sentRequest;

        private readonly ICommunicator _communicator;
        private readonly ITradingPreconditionService _tradingPreconditionService;

        protected TradeCommandBase(ISymbol symbol, ICommunicator communicator, ITradingPreconditionService tradingPreconditionService)
        {
            Symbol = symbol;
            _communicator = communicator;
            _tradingPreconditionService = tradingPreconditionService;
            // State is InProgress from construction, but IsInProgress only becomes true once a
            // request has actually been sent.
            State = TradeCommandState.InProgress;
        }

        public string ClientMessageId => _sentRequest?.ClientMessageId;

        public string UpdateTimeFromDoneEvent { get; private set; }

        public event Action<ITradeCommand> Done;

        public event Action<ITradeCommand, OrderErrorEventArgs> Error;

        public TradeCommandState State { get; private set; }

        public ISymbol Symbol { get; }

        public string SymbolName => Symbol.Name;

        public ErrorCode? ErrorCode { get; private set; }

        public string ServerErrorMessage { get; private set; }

        public bool IsInProgress { get; private set; }

        public void Execute()
        {
            // A failed check has already raised Error synchronously, so nothing is sent and no
            // subscription is made.
            if (!CheckExecutionPreconditions())
            {
                return;
            }

            var request = GetOrderRequest();

            _sentRequest = _communicator.SendRequest(request);
            // Every change of IsReady, in either direction, is reported as a disconnection while
            // the command is subscribed.
            _sentRequest.OnComplete(OnSentRequestComplete);
            _communicator.IsReadyChanged += CommunicatorOnIsReadyChanged;

            IsInProgress = true;
        }

        private void CommunicatorOnIsReadyChanged()
        {
            InvokeError(TradeCommandOrderErrorType.Disconnected, MobileStrings.TradeCommand_DISCONNECTED);
        }

        private bool CheckExecutionPreconditions()
        {
            if (!_communicator.IsReady)
            {
                InvokeError(TradeCommandOrderErrorType.Disconnected, MobileStrings.TradeCommand_DISCONNECTED);
                return false;
            }

            var tradingPrecondition = _tradingPreconditionService.CheckPrecondition();

            if (!tradingPrecondition.CanTrade)
            {
                var tradingError = tradingPrecondition.TradingError;
                // The precondition's RequestResult is stored as ErrorCode, which GetErrorCaption
                // later reads.
                InvokeError(tradingError.Type, tradingError.Message, tradingError.RequestResult);
                return false;
            }

            return true;
        }

        private void OnSentRequestComplete(OperationResultArgs operationResultArgs)
        {
            if (operationResultArgs.Succeed)
            {
                OnResponseReceivedForSentRequest(operationResultArgs.Response);
            }
            else
            {
                SentRequestOnFailed(operationResultArgs.Response);
            }
        }

        private void SentRequestOnFailed(object response)
        {
            // These defaults stand when the failed response is not an IErrorResponse: UnknownError
            // with a null message.
            var errorCode = TradingErrorCode.UnknownError;
            string rejectReason = null;

            var errorResponse = response as IErrorResponse;
            if (errorResponse != null)
            {
                errorCode = errorResponse.ErrorCode.TranslateToDomain();
                // The description is preferred. If it is null or empty, the raw server error code
                // string becomes the message.
                rejectReason = !string.IsNullOrEmpty(errorResponse.Description) ? errorResponse.Description : errorResponse.ErrorCode;
            }

            InvokeError(TradeCommandOrderErrorType.TradeError, rejectReason, errorCode);
        }

        protected abstract object GetOrderRequest();

        protected virtual void OnExecutionEventReceived(ProtoExecutionEvent executionEvent)
        {
        }

        /// <summary>
        /// The default true routes every non-skipped event to this command. Overrides use cmdId to
        /// ignore events that belong to other commands.
        /// </summary>
        protected virtual bool HandlesEvent(ProtoExecutionEvent executionEvent, string cmdId)
        {
            return true;
        }

        private void OnProtoExecutionEventReceivedInternal(ProtoExecutionEvent executionEvent, string cmdId)
        {
            if (_executionTypesToSkip.Contains(executionEvent.ExecutionType))
            {
                return;
            }

            if (!HandlesEvent(executionEvent, cmdId))
            {
                return;
            }

            var errorCode = executionEvent.ErrorCode;
            var domainErrorCode = errorCode.TranslateToDomain();
            // A TradeDisable error overrides subclass handling for any event type that is not
            // skipped.
            if (domainErrorCode == TradingErrorCode.TradeDisable)
            {
                InvokeTradeError(errorCode);
                return;
            }

            OnExecutionEventReceived(executionEvent);
        }

        protected virtual void OnMatchedByCmdIdResponse(object response)
        {
        }

        private void OnResponseReceivedForSentRequest(object response)
        {
            // Event callbacks are registered only after the request succeeded, so events are
            // routed to this command only from this point on.
            _communicator.RegisterCallback<ProtoExecutionEvent>(OnProtoExecutionEventReceivedInternal);
            _communicator.RegisterCallback<Core.Connection.Protobuf.Server.Common.ProtoOrderErrorEvent>(OnProtoOrderErrorEventReceivedInternal);

            // Called after registration, so a subclass may end the command here and Unsubscribe
            // will undo the registrations just made.
            OnMatchedByCmdIdResponse(response);
        }

        protected virtual void OnProtoOrderErrorEventReceivedInternal(Core.Connection.Protobuf.Server.Common.ProtoOrderErrorEvent protoOrderErrorEvent, string cmdId)
        {
        }

        /// <summary>
        /// Done handlers already see State Complete and the update time, but IsInProgress is still
        /// true until Unsubscribe runs.
        /// </summary>
        protected void InvokeDone(ProtoExecutionEvent executionEvent)
        {
            State = TradeCommandState.Complete;
            UpdateTimeFromDoneEvent = executionEvent.GetUpdateTimeAsString();
            OnDone(executionEvent);
            Done.Raise(this);
            Unsubscribe();
        }

        protected virtual void OnDone(ProtoExecutionEvent executionEvent)
        {
        }

        /// <summary>
        /// ErrorCode is not touched here, so the error caption depends on whatever ErrorCode held
        /// before.
        /// </summary>
        protected void InvokeRejected(string errorCode)
        {
            State = TradeCommandState.Rejected;
            ServerErrorMessage = errorCode;
            // Rejection always reports TradingErrorCode.UnknownError; the server text is kept in
            // ServerErrorMessage.
            Error.Raise(this, new OrderErrorEventArgs(TradeCommandOrderErrorType.TradeError, TradingErrorCode.UnknownError, errorCode));
            Unsubscribe();
        }

        /// <summary>
        /// This is the only place ErrorCode is assigned. A null value makes the error caption fall
        /// back to the generic text.
        /// </summary>
        protected void InvokeError(TradeCommandOrderErrorType errorType, string errorMessage, ErrorCode? errorCode = null)
        {
            State = TradeCommandState.Error;
            ServerErrorMessage = errorMessage;
            ErrorCode = errorCode;
            Error.Raise(this, new OrderErrorEventArgs(errorType, errorCode, errorMessage));
            Unsubscribe();
        }

        protected void InvokeTradeError(string errorCode)
        {
            // A null code string yields a null domain code, and the caption becomes the generic
            // execution error.
            var domainErrorCode = errorCode?.TranslateToDomain();
            InvokeError(TradeCommandOrderErrorType.TradeError, errorCode, domainErrorCode);
        }

        /// <summary>
        /// Runs on every terminal outcome. It unregisters all three subscriptions even when Execute
        /// stopped at the precondition check.
        /// </summary>
        private void Unsubscribe()
        {
            _communicator.UnregisterCallback<ProtoExecutionEvent>(OnProtoExecutionEventReceivedInternal);
            _communicator.UnregisterCallback<Core.Connection.Protobuf.Server.Common.ProtoOrderErrorEvent>(OnProtoOrderErrorEventReceivedInternal);
            _communicator.IsReadyChanged -= CommunicatorOnIsReadyChanged;
            IsInProgress = false;
        }

        /// <summary>
        /// A partial fill ends the command through Done rather than Error. ServerErrorMessage keeps
        /// the server text and ErrorCode is left unchanged.
        /// </summary>
        protected void InvokePartialFill(string errorCode)
        {
            State = TradeCommandState.PartialFill;
            ServerErrorMessage = errorCode;
            Done.Raise(this);
            Unsubscribe();
        }

        #region Message/Caption

        public string Message => GetMessage();

        /// <summary>
        /// Any State value outside the five handled cases throws, and the same holds for
        /// GetCaption.
        /// </summary>
        private string GetMessage()
        {
            switch (State)
            {
                case TradeCommandState.InProgress:
                    return GetInProgressMessage();
                case TradeCommandState.Complete:
                    return GetExecutedMessage();
                case TradeCommandState.Error:
                    return GetErrorMessage();
                case TradeCommandState.Rejected:
                    return GetRejectedMessage();
                case TradeCommandState.PartialFill:
                    return GetPartialFillMessage();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected virtual string GetRejectedMessage()
        {
            return string.Empty;
        }

        protected virtual string GetPartialFillMessage()
        {
            return string.Empty;
        }

        protected virtual string GetErrorMessage()
        {
            return string.Empty;
        }

        protected virtual string GetExecutedMessage()
        {
            return string.Empty;
        }

        protected virtual string GetInProgressMessage()
        {
            return string.Empty;
        }

        public string Caption => GetCaption();

        private string GetCaption()
        {
            switch (State)
            {
                case TradeCommandState.InProgress:
                    return GetInProgressCaption();
                case TradeCommandState.Complete:
                    return GetCompleteCaption();
                case TradeCommandState.Error:
                    return GetErrorCaption();
                case TradeCommandState.Rejected:
                    return GetRejectedCaption();
                case TradeCommandState.PartialFill:
                    return GetPartialFillCaption();
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        protected virtual string GetRejectedCaption()
        {
            return string.Empty;
        }

        protected virtual string GetPartialFillCaption()
        {
            return string.Empty;
        }

        /// <summary>
        /// Only TradeMarketClosed and TradeNoMoney have specific captions; every other code, or no
        /// code at all, falls back to the generic execution error caption.
        /// </summary>
        private string GetErrorCaption()
        {
            if (ErrorCode.HasValue)
            {
                switch (ErrorCode.Value)
                {
                    case TradingErrorCode.TradeMarketClosed: return MobileStrings.Trading_MarketsClosed;
                    case TradingErrorCode.TradeNoMoney: return MobileStrings.Trading_InsufficientFunds;
                }
            }

            return MobileStrings.Trading_OrderExecutionError;
        }

        protected virtual string GetCompleteCaption()
        {
            return string.Empty;
        }

        /// <summary>
        /// Unlike the other default hooks, the in-progress caption is a non-empty generic
        /// order-request text, which also applies before Execute is called.
        /// </summary>
        protected virtual string GetInProgressCaption()
        {
            return MobileStrings.Trading_OrderRequest;
        }

        #endregion
    }
}
