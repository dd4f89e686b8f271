/*
 * Represents a request to change the stop loss and take profit of an open position. The
 * constructor records which of the stop loss price, the take profit and the trailing state differ
 * from the position. GetOrderRequest sends only the values that were given. The response handler
 * routes the server's answer either to completion or to a trade error. Messages come from
 * extensions matched to this command's type, with the broker flag read from the build
 * configuration for the error text.
 */
using System;
using Common.Domain.Application.Configuration.Elronex;
using Common.Domain.Connection;
using Common.Domain.Protection;
using Common.Domain.Trade.Calculations;
using Common.Domain.Trading;
using Common.Domain.Trading.Modify;
using Common.Infrastructure.Server.Extensions;
using Common.Infrastructure.Server.Trading.MessageBuilding;
using Core.Connection.Protobuf.Server.Common;
using Mobile.LocalizedStrings;

namespace Common.Infrastructure.Server.Trading.Modify
{
    public sealed class ModifyPositionCommand : TradeCommandBase, IModifyPositionCommand
    {
        private readonly string _channel;
        private readonly IElronexBuildConfiguration _elronexBuildConfiguration;
        private readonly IPositionBase _position;

        public ModifyPositionCommand(string channel, IPositionBase position,
            AbsoluteStopLoss absoluteStopLoss, decimal? newTakeProfitProtection, 
            ICommunicator communicator, ITradingPreconditionService tradingPreconditionService,
            IElronexBuildConfiguration elronexBuildConfiguration)
            : base(position.Symbol, communicator, tradingPreconditionService)
        {
            _channel = channel;
            _position = position;
            _elronexBuildConfiguration = elronexBuildConfiguration;
            AbsoluteStopLoss = absoluteStopLoss;
            TakeProfitProtection = newTakeProfitProtection;

            // Compared by price only, so a new trigger method or guaranteed flag at the same price
            // leaves this false.
            IsStopLossChanged = _position.StopLoss != AbsoluteStopLoss?.Price;
            // Plain nullable comparison of the new take profit level with the position's current
            // one.
            IsTakeProfitChanged = _position.TakeProfit != TakeProfitProtection;
            // A missing stop loss counts as not trailing, so removing the stop loss from a
            // trailing position flags a trailing change.
            IsTrailingStopLossChanged = _position.IsStopLossTrailing != (AbsoluteStopLoss?.IsTrailing ?? false);
        }

        public string MethodName => "ModifyPosition";

        public AbsoluteStopLoss? AbsoluteStopLoss { get; }

        public decimal? TakeProfitProtection { get; }

        public bool IsTrailingStopLossChanged { get; }

        public bool IsStopLossChanged { get; }

        public bool IsTakeProfitChanged { get; }

        public long PositionId => _position.Id;

        protected override object GetOrderRequest()
        {
            // Position id and channel are always sent; the stop loss and take profit fields are
            // set only when values were given.
            var orderReq = new ProtoAmendPositionStopLossTakeProfitReq
            {
                PositionId = _position.Id,
                Channel = _channel,
            };

            if (AbsoluteStopLoss != null)
            {
                // The price is rounded to the symbol's digits before the cast to double, the same
                // as the take profit below.
                orderReq.StopLoss = (double)Math.Round(AbsoluteStopLoss.Price, Symbol.DigitsInfo.Digits);
                orderReq.StopLossTriggerMethod = AbsoluteStopLoss.TriggerMethod.ToProto();
                orderReq.GuaranteedStopLoss = AbsoluteStopLoss.IsGuaranteed;
                orderReq.TrailingStopLoss = AbsoluteStopLoss.IsTrailing;
            }

            if (TakeProfitProtection.HasValue)
            {
                orderReq.TakeProfit = (double)Math.Round(TakeProfitProtection.Value, Symbol.DigitsInfo.Digits);
            }

            return orderReq;
        }

        /// <summary>
        /// Replace and position close end the command through the normal completion path; any other
        /// execution type, a rejection included, is reported as a trade error.
        /// </summary>
        protected override void OnMatchedByCmdIdResponse(object response)
        {
            var executionEvent = response as ProtoExecutionEvent;
            if (executionEvent != null)
            {
                // A position close is accepted as success alongside a replace.
                if (executionEvent.ExecutionType == ProtoExecutionType.OrderReplaced ||
                    executionEvent.ExecutionType == ProtoExecutionType.ClosePosition)
                {
                    InvokeDone(executionEvent);
                }
                else
                {
                    // Other execution types are reported with the event's own error code.
                    InvokeTradeError(executionEvent.ErrorCode);
                }
            }
            else
            {
                // Both stay null unless the response is an order error event, whose string code is
                // also translated to the domain enum. Any other response type still produces a
                // trade error, just without a code.
                ErrorCode? errorCode = null;
                string? errorCodeString = null;

                if (response is ProtoOrderErrorEvent orderErrorEvent)
                {
                    errorCodeString = orderErrorEvent.ErrorCode;
                    errorCode = errorCodeString?.TranslateToDomain();
                }

                InvokeError(TradeCommandOrderErrorType.TradeError, errorCodeString, errorCode);
            }
        }

        protected override string GetInProgressMessage()
            => string.Format(MobileStrings.Trading_ModifyingYourPositionWithPID_0, PositionId);

        /// <summary>
        /// The error text comes from the GetErrorMessageEx extension, given the build
        /// configuration's broker flag.
        /// </summary>
        protected override string GetErrorMessage()
            => this.GetErrorMessageEx(_elronexBuildConfiguration.IsElronexBroker);

        protected override string GetExecutedMessage() => this.GetExecutedMessageEx();

        protected override string GetInProgressCaption() => MobileStrings.Trading_PositionModification;

        protected override string GetCompleteCaption() => string.Format(MobileStrings.Trading_PositionModified);
    }
}
