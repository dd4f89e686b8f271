/*
 * Orders blotter items for display: items without a DynamicAndNotUniqueId come before items with
 * one, ids sort in descending order, and id-less items sort newest time first.
 */
using System;
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
    [Export(InstanceKind.Single, typeof(IBlotterItemComparer))]
    public class BlotterItemComparer : IBlotterItemComparer
    {
        public int Compare(IBlotterItem x, IBlotterItem y)
        {
            // Null items are not ordered; they throw instead.
            if (x == null || y == null) throw new ArgumentNullException();

            if (x.DynamicAndNotUniqueId.HasValue)
            {
                if (y.DynamicAndNotUniqueId.HasValue)
                    return Compare(y.DynamicAndNotUniqueId.Value, x.DynamicAndNotUniqueId.Value);
            }
            else
            {
                if (!y.DynamicAndNotUniqueId.HasValue)
                    return y.UtcItemTime.CompareTo(x.UtcItemTime);
            }

            // Reached only when exactly one of the two items has an id; for example, x with id 5
            // and y without gives 1, so x sorts after y.
            return x.DynamicAndNotUniqueId.HasValue ? 1 : -1;
        }
        
        private static int Compare(long x, long y)
        {
            if (x == y)
                return 0;

            return x > y ? 1 : -1;
        }
    }
}
