/*
 * Exported as a single shared instance for IExpandableCollectionAdapterFactory, this factory
 * returns a new ExpandableCollectionAdapter<T> over each given collection.
 */
using System.Collections;
using Common.ViewModels.Collections;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Collections
{
    [Export(InstanceKind.Single, typeof(IExpandableCollectionAdapterFactory))]
    public class ExpandableCollectionAdapterFactory : IExpandableCollectionAdapterFactory
    {
        public IExpandableCollectionAdapter Create<T>(IEnumerable originalCollection)
        {
            return new ExpandableCollectionAdapter<T>(originalCollection);
        }
    }
}
