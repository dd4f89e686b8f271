/*
 * Describes a collection of DynamicVariantType storages that are checked, read, set and removed by
 * identity string, and exposes its loaded entries as a dictionary.
 */
using System.Collections.Generic;
using Core.Mapper;

namespace Common.Infrastructure.Persistence
{
    public interface IStorageCollection
    {
        bool Contains(string identity);
        DynamicVariantType this[string identity] { get; set; }
        void Remove(string identity);
        bool TryGetStorage(string identity, out DynamicVariantType storage);
        Dictionary<string, DynamicVariantType> LoadedStorages { get; }
    }
}
