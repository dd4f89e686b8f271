/*
 * Gives migration a per-identity view of stored mementos, loading each one from the memento file
 * storage on first access and caching it. Writes through the indexer stay in the cache, while
 * Remove also deletes the file. The cache is exposed afterwards as the set of storages touched
 * during migration.
 */
using System.Collections.Generic;
using Common.Infrastructure.Persistence;
using Core.Container.Attributes;
using Core.Mapper;
using Mobile.Infrastructure.Persistence.PersistenceService;

namespace Mobile.Infrastructure.Persistence.Migration
{
	[Export(InstanceKind.PerDependency, typeof(IStorageCollection))]
	public class MobileStorageCollection : IStorageCollection
	{
		private readonly IMementoFileStorage _mementoFileStorage;
		/// <summary>
		/// Holds every identity looked up so far, including identities that had no stored data,
		/// which are kept as null entries.
		/// </summary>
		private readonly Dictionary<string, DynamicVariantType> _cache = new Dictionary<string, DynamicVariantType>();

		public MobileStorageCollection(IMementoFileStorage mementoFileStorage)
		{
			_mementoFileStorage = mementoFileStorage;
		}

		public bool Contains(string identity)
		{
			return LoadStorageOrGetCached(identity) != null;
		}

		private DynamicVariantType LoadStorageOrGetCached(string identity)
		{
			if (_cache.TryGetValue(identity, out DynamicVariantType storage))
				return storage;

			storage = _mementoFileStorage.TryLoad(identity);
			// A missing storage is cached as null, so later lookups of that identity do not read
			// the file again.
			_cache.Add(identity, storage);

			return storage;
		}

		public DynamicVariantType this[string identity]
		{
			get => LoadStorageOrGetCached(identity);
			// Assigning only updates the cache; nothing is written to file here.
			set => _cache[identity] = value;
		}

		/// <summary>
		/// Clears the cached entry and deletes the backing file.
		/// </summary>
		public void Remove(string identity)
		{
			_cache.Remove(identity);
			_mementoFileStorage.Remove(identity);
		}

		public bool TryGetStorage(string identity, out DynamicVariantType storage)
		{
			storage = LoadStorageOrGetCached(identity);
			return storage != null;
		}

		/// <summary>
		/// Returns the live cache, which may contain null values for identities that were looked up
		/// but not found.
		/// </summary>
		public Dictionary<string, DynamicVariantType> LoadedStorages
		{
			get { return _cache; }
		}
	}
}
