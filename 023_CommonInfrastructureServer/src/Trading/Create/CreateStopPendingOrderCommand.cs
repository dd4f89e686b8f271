/*
 * Creates a stop pending order. Every step comes from the shared pending-order base, which
 * receives OrderType.Stop and therefore puts the rounded price into StopPrice and DesiredVWAP.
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
using Common.Domain.Trading.Protection;
using Common.ViewModels.Formatting;

namespace Common.Infrastructure.Server.Trading.Create
{
    public class CreateStopPendingOrderCommand : CreatePendingOrderCommandBase, ICreateStopPendingOrderCommand
    {
        /// <summary>
        /// Takes the same arguments as the base except the order type, which is fixed to Stop;
        /// unlike the stop-limit command, no slippage is involved.
        /// </summary>
        public CreateStopPendingOrderCommand(string channel, string methodName, TradeSide tradeSide, ISymbol symbol, Size size, decimal price, DateTime? expirationDate, string label, string comment,
                                             ICommunicator communicator, ITradingPreconditionService tradingPreconditionService, ISizeFormatter sizeFormatter, ICurrentThemeService currentThemeService,
                                             OrderTriggerMethod? stopTriggerMethod, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection)
            : base(OrderType.Stop, channel, methodName, tradeSide, symbol, size, price, expirationDate, label, comment, communicator, tradingPreconditionService, sizeFormatter, currentThemeService,
                   stopTriggerMethod, stopLoss, takeProfitProtection)
        {
        }
    }
}
