/*
 * Defines a pending-order creation command that is fixed to the limit order type. It adds no
 * behaviour of its own: every argument is passed straight through to the shared pending-order
 * base.
 */
using System;
using Common.Domain;
using Common.Domain.Application.Themes;
using Common.Domain.Connection;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.Trading.Create;
using Common.ViewModels.Formatting;

namespace Common.Infrastructure.Server.Trading.Create
{
    public class CreateLimitPendingOrderCommand : CreatePendingOrderCommandBase, ICreateLimitPendingOrderCommand
    {
        /// <summary>
        /// The base receives OrderType.Limit as its order type. It also receives null for the
        /// argument between the theme service and the stop loss, so callers of this constructor
        /// cannot supply that value.
        /// </summary>
        public CreateLimitPendingOrderCommand(
            string channel,
            string methodName,
            TradeSide tradeSide,
            ISymbol symbol,
            Size size,
            decimal price,
            DateTime? expirationDate,
            string label,
            string comment,
            ICommunicator communicator,
            ITradingPreconditionService tradingPreconditionService,
            ISizeFormatter sizeFormatter,
            ICurrentThemeService currentThemeService,
            IStopLoss stopLoss,
            TakeProfitProtection? takeProfitProtection)
            : base(OrderType.Limit, channel, methodName, tradeSide, symbol, size, price, expirationDate, label, comment, communicator, tradingPreconditionService,
                sizeFormatter, currentThemeService, null, stopLoss, takeProfitProtection)
        {
        }
    }
}
