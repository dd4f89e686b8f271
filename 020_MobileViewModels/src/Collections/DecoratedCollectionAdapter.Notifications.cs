using System.Collections.Specialized;

namespace Mobile.ViewModels.Collections
{
    public partial class DecoratedCollectionAdapter
    {
        /// <summary>
        /// The adapter's own list raises the changes, so subscribers see indexes that already
        /// include the header rows.
        /// </summary>
        public event NotifyCollectionChangedEventHandler CollectionChanged
        {
            add => _internalCollection.CollectionChanged += value;
            remove => _internalCollection.CollectionChanged -= value;
        }
    }
}
