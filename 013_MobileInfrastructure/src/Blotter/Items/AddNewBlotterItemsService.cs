/*
 * Combines the items already shown with newly arrived ones into one array ordered by the injected
 * blotter item comparer.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Mobile.Domain.Blotter.Events;

namespace Mobile.Infrastructure.Blotter.Items
{
    [Export(InstanceKind.Single, typeof(IAddNewBlotterItemsService))]
    public class AddNewBlotterItemsService : IAddNewBlotterItemsService
    {
        private readonly IBlotterItemComparer _comparer;

        public AddNewBlotterItemsService(IBlotterItemComparer comparer)
        {
            _comparer = comparer;
        }

        public IReadOnlyList<IBlotterItem> MergeAndSort(IReadOnlyList<IBlotterItem> existingItems, IReadOnlyList<IBlotterItem> newItems)
        {
            // New items are put first, and OrderBy is a stable sort, so items the comparer ranks
            // equal keep that order, with new items before existing ones.
            return newItems.Concat(existingItems).OrderBy(i => i, _comparer).ToArray();
        }
    }
}
