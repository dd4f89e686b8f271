/*
 * Single accessor handing out the PendingOrders collection.
 */
namespace dorlaTor.API.Internals
{
    public interface IPendingOrdersProvider
    {
        PendingOrders GetPendingOrders();
    }
}
