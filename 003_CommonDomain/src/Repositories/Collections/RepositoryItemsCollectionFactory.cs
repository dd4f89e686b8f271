/*
 * Singleton-exported factory producing RepositoryItemsCollection instances, either empty or filled
 * from the given sequence, each created with thread kind NotImportant.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Repositories.Collections
{
    /// <summary>
    /// The collections it creates do not check which thread uses them.
    /// </summary>
    [Export(InstanceKind.Single, typeof(IRepositoryItemsCollectionFactory))]
    public class RepositoryItemsCollectionFactory : IRepositoryItemsCollectionFactory
    {
        public IRepositoryItemsCollection<T> Create<T>()
        {
            return new RepositoryItemsCollection<T>(Enumerable.Empty<T>(), ThreadKind.NotImportant);
        }

        /// <summary>
        /// The items are copied into the new collection at construction, so later changes to the
        /// sequence are not reflected.
        /// </summary>
        public IRepositoryItemsCollection<T> Create<T>(IEnumerable<T> items)
        {
            return new RepositoryItemsCollection<T>(items, ThreadKind.NotImportant);
        }
    }
}
