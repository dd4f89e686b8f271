/*
 * Kind of order update: a plain update, a partial fill or a new order.
 */
namespace Common.Domain.Trading.Orders
{
    public enum OrderUpdateType
    {
        Update,
        PartialFill,
        New
    }
}
