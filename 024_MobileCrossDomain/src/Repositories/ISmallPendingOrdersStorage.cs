/*
 * Stores real pending orders, added one at a time and fetched by long id.
 */
using Mobile.CrossDomain.PendingOrders;

namespace Mobile.CrossDomain.Repositories
{
    public interface ISmallPendingOrdersStorage
    {
        RealPendingOrder GetById (long pendingOrderId);
        void Add (RealPendingOrder pendingOrder);
    }
}
