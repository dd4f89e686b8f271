/*
 * Trade command that cancels the order identified by OrderId.
 */
using Common.Domain.Trading.Commands;

namespace Common.Domain.Trading.Delete
{
    public interface ICancelOrderCommand : ITradeCommand
    {
        long OrderId { get; }
    }
}
