/*
 * Sorted counterpart of the Id-keyed domain object dictionary: the base indexes each item by its
 * long Id in a SortedDictionary, so Keys come back in ascending Id order.
 */
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Threading;

namespace Common.Domain.Repositories.Collections.Dictionary.Sorted
{
    public class RepositoryDomainObjectsSortedDictionary<T> : RepositoryItemsSortedDictionary<long, T>, IRepositoryDomainObjectsDictionary<T>
        where T : IDomainObjectWithId
    {
        public RepositoryDomainObjectsSortedDictionary(IEnumerable<T> items) : base(items, arg => arg.Id)
        {
        }

        public RepositoryDomainObjectsSortedDictionary() : this(Enumerable.Empty<T>())
        {
        }
    }
}
