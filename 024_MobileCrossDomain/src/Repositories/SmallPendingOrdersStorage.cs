/*
 * Identity map from pending-order id to the single RealPendingOrder object for that id, so every
 * lookup of one id returns the same instance.
 */
using System.Collections.Generic;
using Mobile.CrossDomain.PendingOrders;

namespace Mobile.CrossDomain.Repositories
{
    public class SmallPendingOrdersStorage : ISmallPendingOrdersStorage
    {
        private readonly Dictionary<long, RealPendingOrder> _identityMap;

        public SmallPendingOrdersStorage()
        {
            _identityMap = new Dictionary<long, RealPendingOrder>();
        }

        public RealPendingOrder GetById(long pendingOrderId)
        {
            if (!_identityMap.TryGetValue(pendingOrderId, out var result))
            {
                return null;
            }
            return result;
        }

        public void Add(RealPendingOrder pendingOrder)
        {
            // Dictionary.Add throws ArgumentException on a duplicate id; the controller checks
            // GetById before adding.
            _identityMap.Add(pendingOrder.Id, pendingOrder);
        }
    }
}
