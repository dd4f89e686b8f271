/*
 * Gives the analytics order-type string for a create-order command, plus a separate, input-free
 * one for closing a position.
 */
namespace Common.Infrastructure.Analytic.Monitors.Trading
{
    using Common.Domain.Trading.Commands;

    public interface IOrderTypeForAnalyticProvider
    {
        string GetOrderType(ICreateOrderCommand createOrderCommand);
        string GetOrderTypeForClosePositionRequest();
    }
}
