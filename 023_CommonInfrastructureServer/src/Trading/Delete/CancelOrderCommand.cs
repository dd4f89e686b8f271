/*
 * Builds the server command that cancels one pending order, identified only by its numeric id. The
 * symbol, communicator and precondition service go to the pending-order base, which runs the
 * request. This class supplies the protobuf cancel request and the user-facing progress, error and
 * success texts. Each of those texts embeds the same OrderId.
 */
using Common.Domain.Connection;
using Common.Domain.Symbols;
using Common.Domain.Trading;
using Common.Domain.Trading.Delete;
using Common.Infrastructure.Server.Trading.Create;
using Core.Connection.Protobuf.Server.Common;
using Core.Framework.Extension.Connection;
using Mobile.LocalizedStrings;

namespace Common.Infrastructure.Server.Trading.Delete
{
    public sealed class CancelOrderCommand : PendingOrderCommandBase, ICancelOrderCommand
    {
        #region Constructors

        public CancelOrderCommand(long orderId, ISymbol symbol, ICommunicator communicator, ITradingPreconditionService tradingPreconditionService)
            : base(symbol, communicator, tradingPreconditionService)
        {
            OrderId = orderId;
        }

        #endregion

        #region Overrides of TradeCommandBase

        /// <summary>
        /// The base is told that an OrderCancelled execution event is what completes this command,
        /// rather than a fill.
        /// </summary>
        protected override ProtoExecutionType ExpectedExecutionTypeForInvokeDone => ProtoExecutionType.OrderCancelled;

        #endregion

        public long OrderId { get; }


        /// <summary>
        /// The request carries nothing but the order id. The symbol passed to the constructor is
        /// not part of the message.
        /// </summary>
        protected override object GetOrderRequest()
        {
            return new ProtoCancelOrderReq { OrderId = OrderId };
        }


        protected override string GetInProgressMessage()
        {
            return string.Format(MobileStrings.Trading_DeletingYourOrderWithID_0_, OrderId);
        }

        /// <summary>
        /// All three message methods format the same OrderId into their localized template, so the
        /// id the user sees always matches the one sent.
        /// </summary>
        protected override string GetErrorMessage()
        {
            return string.Format(MobileStrings.Trading_YourRequestToDeleteOrderWithID_0_WasNotSuccessfulDueToATechnicalErrorPleaseTryAgain, OrderId);
        }

        protected override string GetExecutedMessage()
        {
            return string.Format(MobileStrings.Trading_YourOrderWithID_0_WasSuccessfullyDeleted, OrderId);
        }

        protected override string GetInProgressCaption()
        {
            return MobileStrings.Trading_DeletingOrder;
        }

        protected override string GetCompleteCaption()
        {
            return MobileStrings.Trading_OrderDeleted;
        }
    }
}
