/*
 * Exposes the pending orders collection through a single read-only property.
 */
using Mobile.CrossDomain.PendingOrders;

namespace Mobile.CrossDomain.Repositories
{
    public interface ISmallPendingOrdersController
    {
        PendingOrders.PendingOrders PendingOrders { get; }
    }
}
