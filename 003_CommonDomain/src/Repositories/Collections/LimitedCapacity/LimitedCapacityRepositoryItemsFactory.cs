/*
 * Singleton-exported factory that returns a new LimitedCapacityRepositoryItems over the given
 * source; the instance subscribes to the source on construction and detaches in its Dispose
 * method.
 */
using System.Collections.Generic;
using Core.Container.Attributes;

namespace Common.Domain.Repositories.Collections.LimitedCapacity
{
    [Export(InstanceKind.Single, typeof(ILimitedCapacityRepositoryItemsFactory))]
    public class LimitedCapacityRepositoryItemsFactory : ILimitedCapacityRepositoryItemsFactory
    {
        public ILimitedCapacityRepositoryItems<T> Create<T>(IRepositoryItems<T> sourceCollection, int capacity, IComparer<T> orderComparer)
        {
            return new LimitedCapacityRepositoryItems<T>(sourceCollection, capacity, orderComparer);
        }
    }
}
