/*
 * Indexes domain objects by their long Id: both constructors hand the base dictionary a key getter
 * that reads Id, and the parameterless one starts it from an empty sequence.
 */
using System.Collections.Generic;
using System.Linq;

namespace Common.Domain.Repositories.Collections.Dictionary
{
    public class RepositoryDomainObjectsDictionary<T> : RepositoryItemsDictionary<long, T>, IRepositoryDomainObjectsDictionary<T>
        where T : IDomainObjectWithId
    {
        public RepositoryDomainObjectsDictionary(IEnumerable<T> items) : base(items, arg => arg.Id)
        {
        }

        public RepositoryDomainObjectsDictionary() : this(Enumerable.Empty<T>())
        {
        }
    }
}
