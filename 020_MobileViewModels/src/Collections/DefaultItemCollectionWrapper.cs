/*
 * Adds CollectionChanged to the default-item wrapper by subscribing to the original collection's
 * CollectionChanged and re-raising every change as a Reset from itself; Dispose removes that
 * subscription before the base cleanup runs.
 */
using System.Collections.Specialized;
using Common.ViewModels.Collections;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Collections
{
    public class DefaultItemCollectionWrapper<T> : DefaultItemCollectionWrapperWithoutNotifyCollectionChanged<T>, IDefaultItemCollectionWrapper<T>, INotifyCollectionChanged
    {
        private readonly INotifyCollectionChanged _originalCollectionWithNotifyCollectionChanged;

        public DefaultItemCollectionWrapper(
            [NotNull] IViewModelCollection<T> originalCollection,
            [CanBeNull] T defaultItem)
            :
            base(originalCollection, defaultItem)
        {
            // The cast throws if the collection does not implement INotifyCollectionChanged.
            _originalCollectionWithNotifyCollectionChanged = (INotifyCollectionChanged)originalCollection;
            _originalCollectionWithNotifyCollectionChanged.CollectionChanged += OriginalCollectionChanged;
        }

        public event NotifyCollectionChangedEventHandler CollectionChanged;

        private void OriginalCollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every action is forwarded as Reset, so listeners re-read the whole list, which also
            // covers switching to or from the default item.
            CollectionChanged?.Invoke(this, new NotifyCollectionChangedEventArgs(NotifyCollectionChangedAction.Reset));
        }

        public override void Dispose()
        {
            _originalCollectionWithNotifyCollectionChanged.CollectionChanged -= OriginalCollectionChanged;

            base.Dispose();
        }
    }
}
