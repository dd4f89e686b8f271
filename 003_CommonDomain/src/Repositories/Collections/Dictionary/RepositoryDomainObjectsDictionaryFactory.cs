/*
 * Hands out dictionaries of domain objects keyed by Id behind one interface. Create gives the
 * hash-based kind and CreateSorted the kind backed by a SortedDictionary; each has an empty and a
 * prefilled overload, and each call builds a new instance.
 */
using System.Collections.Generic;
using Core.Container.Attributes;
using Common.Domain.Repositories.Collections.Dictionary.Sorted;

namespace Common.Domain.Repositories.Collections.Dictionary
{
    [Export(InstanceKind.Single, typeof(IRepositoryDomainObjectsDictionaryFactory))]
    public class RepositoryDomainObjectsDictionaryFactory : IRepositoryDomainObjectsDictionaryFactory
    {
        public IRepositoryDomainObjectsDictionary<T> Create<T>(IEnumerable<T> items) 
            where T : IDomainObjectWithId
        {
            return new RepositoryDomainObjectsDictionary<T>(items);
        }
        
        public IRepositoryDomainObjectsDictionary<T> Create<T>() 
            where T : IDomainObjectWithId
        {
            return new RepositoryDomainObjectsDictionary<T>();
        }

        /// <summary>
        /// Callers get the same interface either way, but the sorted variant lists Keys in
        /// ascending Id order, while the hash-based one gives no order.
        /// </summary>
        public IRepositoryDomainObjectsDictionary<T> CreateSorted<T>(IEnumerable<T> items) 
            where T : IDomainObjectWithId
        {
            return new RepositoryDomainObjectsSortedDictionary<T>(items);
        }

        public IRepositoryDomainObjectsDictionary<T> CreateSorted<T>() 
            where T : IDomainObjectWithId
        {
            return new RepositoryDomainObjectsSortedDictionary<T>();
        }
    }
}
