/*
 * Maps one dictionary property. Store keeps the keys and stores each non-null value through the
 * class mapper. Restore converts each key back to the key type. A stored value that is a storage
 * is restored through the class mapper, and any other value is converted as a plain value. A null
 * dictionary is stored and restored as null.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace Core.Mapper.Configuration {

  /// <summary>
  /// Stores a dictionary of mapped objects as a dictionary with the same keys and one storage per
  /// value.
  /// </summary>
  internal class DictionaryPropertyMap<T, TKey, TValue> : IPropertyMap<T> {
    private readonly Func<T, Dictionary<TKey, TValue>> _getter;
    private readonly Action<T, Dictionary<TKey, TValue>> _setter;

    public DictionaryPropertyMap(string key, Func<T, Dictionary<TKey, TValue>> getter, Action<T, Dictionary<TKey, TValue>> setter) {
      Key = key;
      _getter = getter;
      _setter = setter;
    }

    public string Key { get; }

    public void Store(T source, IObjectStorage storage, IClassMapper classMapper) {
      var dictionary = _getter(source);
      if (dictionary == null) {
        storage[Key] = null;
        return;
      }

      var storages = new Dictionary<TKey, IObjectStorage>();
      foreach (var pair in dictionary) {
        // Every non-null value goes through the class mapper, so the runtime type of each value
        // needs a registered class map or Store throws.
        storages[pair.Key] = pair.Value == null ? null : classMapper.Store(pair.Value);
      }
      storage[Key] = storages;
    }

    public void Restore(T target, IObjectStorage storage, IClassMapper classMapper) {
      var stored = storage[Key];
      if (stored == null) {
        _setter(target, null);
        return;
      }
      if (!(stored is IDictionary storedDictionary)) {
        throw new InvalidCastException($"Key {Key} holds {stored.GetType()}, not a dictionary");
      }

      var dictionary = new Dictionary<TKey, TValue>();
      foreach (DictionaryEntry entry in storedDictionary) {
        // The stored dictionary is read without types, so each key is converted back to TKey.
        var key = (TKey)StoredValues.ToType(entry.Key, typeof(TKey));
        // A stored null is not a storage, so it takes the plain-value conversion path.
        dictionary[key] = entry.Value is IObjectStorage valueStorage
          ? (TValue)classMapper.Restore(typeof(TValue), valueStorage)
          : (TValue)StoredValues.ToType(entry.Value, typeof(TValue));
      }
      _setter(target, dictionary);
    }
  }
}
