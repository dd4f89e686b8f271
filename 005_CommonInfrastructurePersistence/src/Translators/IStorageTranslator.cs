/*
 * Converts between storable mementoes and DynamicVariantType storages keyed by identity string,
 * either in bulk as dictionaries or one entry at a time, where turning a storage into a memento
 * also takes its identity.
 */
using Common.Domain.Persistence;
using Core.Mapper;
using System.Collections.Generic;

namespace Common.Infrastructure.Persistence.Translators
{
    public interface IStorageTranslator
    {
        Dictionary<string, DynamicVariantType> TranslateToStorage(Dictionary<string, IStorableMemento> mementoes);
        Dictionary<string, IStorableMemento> TranslateToMementoes(Dictionary<string, DynamicVariantType> storages);

        IStorableMemento TryToTranslateToMemento(string identity, DynamicVariantType storage);
        DynamicVariantType TryTranslateToStorage(IStorableMemento memento);
    }
}
