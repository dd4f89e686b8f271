/*
 * Creates dictionaries of domain objects that carry ids, either empty or seeded with items, in
 * plain or sorted form.
 */
using System.Collections.Generic;

namespace Common.Domain.Repositories.Collections.Dictionary
{
    public interface IRepositoryDomainObjectsDictionaryFactory
    {
        IRepositoryDomainObjectsDictionary<T> Create<T>(IEnumerable<T> items) where T : IDomainObjectWithId;

        IRepositoryDomainObjectsDictionary<T> Create<T>() where T : IDomainObjectWithId;

        /// <summary>
        /// The sorted variants take no comparer, so the caller cannot set the order.
        /// </summary>
        IRepositoryDomainObjectsDictionary<T> CreateSorted<T>(IEnumerable<T> items) where T : IDomainObjectWithId;

        IRepositoryDomainObjectsDictionary<T> CreateSorted<T>() where T : IDomainObjectWithId;
    }
}
