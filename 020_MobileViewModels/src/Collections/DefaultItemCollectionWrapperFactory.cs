/*
 * Creates DefaultItemCollectionWrapper instances for the generic interface, passing the original
 * collection and the possibly null default item straight to its constructor, which subscribes to
 * that collection's changes.
 */
using Common.ViewModels.Collections;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Collections
{
    [UsedImplicitly]
    internal class DefaultItemCollectionWrapperFactory : IDefaultItemCollectionWrapperFactory
    {
        public IDefaultItemCollectionWrapper<T> Create<T>(
            [NotNull] IViewModelCollection<T> originalCollection,
            [CanBeNull] T defaultItem)
        {
            return new DefaultItemCollectionWrapper<T>(originalCollection, defaultItem);
        }
    }
}
