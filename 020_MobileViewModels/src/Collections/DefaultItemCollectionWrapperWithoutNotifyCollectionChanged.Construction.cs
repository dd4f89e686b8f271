using System.Collections.Generic;
using Common.ViewModels.Collections;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Collections
{
    public abstract partial class DefaultItemCollectionWrapperWithoutNotifyCollectionChanged<T>
    {
        /// <summary>
        /// The wrapper takes ownership of the source and disposes it; defaultItem is shown while the
        /// source is empty.
        /// </summary>
        protected DefaultItemCollectionWrapperWithoutNotifyCollectionChanged(
            [NotNull] IViewModelCollection<T> originalCollection,
            [CanBeNull] T defaultItem)
        {
            _originalCollection = originalCollection;
            _defaultCollection = new List<T> { defaultItem };
            _originalCollection.Changed += OnOriginalCollectionChanged;
        }
    }
}
