/*
 * Order-creation trade command carrying the symbol, size, order type, side, protection flags and
 * an OrderAccepted event.
 */
using Common.Domain.Sizes;
using Common.Domain.Trade;

namespace Common.Domain.Trading.Commands
{
    public interface ICreateOrderCommand : ITradeCommand
    {
        /// <summary>
        /// The only member with a setter, so OrderId can be assigned after construction.
        /// </summary>
        long OrderId { get; set; }
        string Channel { get; }
        Size Size { get; }
        OrderType OrderType { get; }
        TradeSide TradeSide { get; }
        string MethodName { get; }
        bool HasStopLoss { get; }
        bool HasTakeProfit { get; }
        event OrderAcceptedEventHandler<ICreateOrderCommand> OrderAccepted;
    }
}
