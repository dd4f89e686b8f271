/*
 * Creates a stop-limit pending order. It reuses the shared pending-order request, where the price
 * becomes StopPrice, and adds a slippage limit converted from pips into points with the symbol's
 * digit info.
 */
using Common.Domain;
using Common.Domain.Application.Themes;
using Common.Domain.Connection;
using Common.Domain.Extensions;
using Common.Domain.Protection;
using Common.Domain.Sizes;
using Common.Domain.Symbols;
using Common.Domain.Trade;
using Common.Domain.Trading;
using Common.Domain.Trading.Create;
using Common.Domain.Trading.Protection;
using Common.ViewModels.Formatting;
using Core.Connection.Protobuf.Server.Common;

namespace Common.Infrastructure.Server.Trading.Create
{
    public class CreateStopLimitPendingOrderCommand : CreatePendingOrderCommandBase, ICreateStopLimitPendingOrderCommand
    {
        /// <summary>
        /// Slippage in domain pips; it is converted to points only when the request is built.
        /// </summary>
        private readonly decimal _slippageInPips;

        public CreateStopLimitPendingOrderCommand(string channel, string methodName, TradeSide tradeSide, ISymbol symbol, Size size, decimal price, System.DateTime? expirationDate, string label,
                                                  string comment, ICommunicator communicator, ITradingPreconditionService tradingPreconditionService, ISizeFormatter sizeFormatter,
                                                  ICurrentThemeService currentThemeService, OrderTriggerMethod? stopTriggerMethod, IStopLoss stopLoss, TakeProfitProtection? takeProfitProtection, decimal slippageInPips)
            : base(OrderType.StopLimit, channel, methodName, tradeSide, symbol, size, price, expirationDate, label, comment, communicator, tradingPreconditionService, sizeFormatter, currentThemeService,
                   stopTriggerMethod, stopLoss, takeProfitProtection)
        {
            _slippageInPips = slippageInPips;
        }

        protected override object GetOrderRequest()
        {
            // The base builds a ProtoNewOrderReq, which it also treats as IProtoNewOrderRequest,
            // so this cast lets the override set SlippageInPoints on the same object before
            // returning it.
            var request = (IProtoNewOrderRequest)base.GetOrderRequest();
            request.SlippageInPoints = (int)_slippageInPips.ToMarketRangePoints(Symbol.DigitsInfo);
            return request;
        }
    }
}
