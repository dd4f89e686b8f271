/*
 * Maps one collection property for storing and restoring. Store keeps plain values as a list of
 * the item type, or stores each item through the class mapper. With a discriminator field set, it
 * also writes into each item's storage a value naming that item's type. Restore reads the entries
 * back, using the discriminator to choose each item's type, and then converts the list into the
 * property's own collection type. The options methods change shared fields, so they must be called
 * before any Store or Restore.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace Core.Mapper.Configuration {

  /// <summary>
  /// Stores a collection of mapped objects as a list of storages, one per item, in the collection's
  /// order; a collection of plain values is stored as a list of the values.
  /// </summary>
  internal class CollectionPropertyMap<T, TCollection> : IPropertyMap<T>, ICollectionMapOptions where TCollection : IEnumerable {
    private readonly Func<T, TCollection> _getter;
    private readonly Action<T, TCollection> _setter;
    private readonly Type _itemType;
    /// <summary>
    /// These two maps are filled together by DiscriminatorValueFor. Dictionary.Add throws if a type
    /// or a value is registered twice.
    /// </summary>
    private readonly Dictionary<Type, string> _discriminatorValuesByType = new Dictionary<Type, string>();
    private readonly Dictionary<string, Type> _typesByDiscriminatorValue = new Dictionary<string, Type>();
    /// <summary>
    /// Null means no discrimination. Items are then stored and restored as _itemType alone.
    /// </summary>
    private string _discriminatorField;

    public CollectionPropertyMap(string key, Func<T, TCollection> getter, Action<T, TCollection> setter) {
      Key = key;
      _getter = getter;
      _setter = setter;
      _itemType = GetItemType(typeof(TCollection));
    }

    public string Key { get; }

    public ICollectionMapOptions DiscriminateOnField(string fieldName) {
      _discriminatorField = fieldName;
      return this;
    }

    public ICollectionMapOptions DiscriminatorValueFor<TItem>(string discriminatorValue) {
      _discriminatorValuesByType.Add(typeof(TItem), discriminatorValue);
      _typesByDiscriminatorValue.Add(discriminatorValue, typeof(TItem));
      return this;
    }

    public void Store(T source, IObjectStorage storage, IClassMapper classMapper) {
      var collection = _getter(source);
      if (collection == null) {
        storage[Key] = null;
        return;
      }

      // Values are stored as a plain list only when there is no discriminator and the item type
      // has no class map. For example, a List<int> holding 1 and 2 is stored as a List<int>
      // holding 1 and 2.
      if (_discriminatorField == null && !classMapper.CanMap(_itemType)) {
        var values = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(_itemType));
        foreach (var item in collection) {
          values.Add(item);
        }
        storage[Key] = values;
        return;
      }

      var storages = new List<IObjectStorage>();
      foreach (var item in collection) {
        // A null item keeps its place in the list as a null entry.
        storages.Add(item == null ? null : StoreItem(item, classMapper));
      }
      storage[Key] = storages;
    }

    public void Restore(T target, IObjectStorage storage, IClassMapper classMapper) {
      var stored = storage[Key];
      if (stored == null) {
        // For reference collection types this sets the property to null, the same state Store
        // records for a null collection.
        _setter(target, default(TCollection));
        return;
      }
      if (!(stored is IEnumerable storedItems)) {
        throw new InvalidCastException($"Key {Key} holds {stored.GetType()}, not a collection");
      }

      var items = (IList)Activator.CreateInstance(typeof(List<>).MakeGenericType(_itemType));
      foreach (var storedItem in storedItems) {
        // Each stored entry picks its own path. Storages are restored through the class mapper,
        // and anything else is converted as a plain value.
        if (storedItem is IObjectStorage itemStorage) {
          var itemType = GetStoredItemType(itemStorage);
          // An item whose discriminator names no registered type is left out rather than failing
          // the whole record.
          if (itemType != null) {
            items.Add(classMapper.Restore(itemType, itemStorage));
          }
        } else {
          items.Add(StoredValues.ToType(storedItem, _itemType));
        }
      }
      _setter(target, ToCollection(items));
    }

    private IObjectStorage StoreItem(object item, IClassMapper classMapper) {
      var itemStorage = classMapper.Store(item);
      if (_discriminatorField != null) {
        if (!_discriminatorValuesByType.TryGetValue(item.GetType(), out var discriminatorValue)) {
          throw new InvalidOperationException($"No discriminator value is registered for {item.GetType()} in {Key}");
        }
        // The discriminator is written after the class mapper has filled the storage, so it
        // overwrites any mapped field that has the same name.
        itemStorage[_discriminatorField] = discriminatorValue;
      }
      return itemStorage;
    }

    private Type GetStoredItemType(IObjectStorage itemStorage) {
      if (_discriminatorField == null) {
        return _itemType;
      }
      // Returns null when the field is missing, is not a string, or holds a value that was never
      // registered. Restore then skips the item.
      return itemStorage[_discriminatorField] is string discriminatorValue
             && _typesByDiscriminatorValue.TryGetValue(discriminatorValue, out var itemType)
        ? itemType
        : null;
    }

    private static TCollection ToCollection(IList items) {
      var collectionType = typeof(TCollection);
      // Arrays are created at the exact item count and filled by copying.
      if (collectionType.IsArray) {
        var array = Array.CreateInstance(collectionType.GetElementType(), items.Count);
        items.CopyTo(array, 0);
        return (TCollection)(object)array;
      }
      // The restored List of the item type is returned unchanged when the property type accepts
      // it, for example List<T>, IList<T> or IEnumerable<T>.
      if (collectionType.IsInstanceOfType(items)) {
        return (TCollection)items;
      }

      // Any other collection type is created empty and filled through its Add method.
      var collection = Activator.CreateInstance(collectionType);
      // The property type needs a public parameterless constructor and a public Add method that
      // takes the item type, as HashSet<T> has.
      var addMethod = collectionType.GetMethod("Add", new[] { items.GetType().GetGenericArguments()[0] });
      foreach (var item in items) {
        addMethod.Invoke(collection, new[] { item });
      }
      return (TCollection)collection;
    }

    private static Type GetItemType(Type collectionType) {
      if (collectionType.IsArray) {
        return collectionType.GetElementType();
      }
      // The property type is checked itself, because an IEnumerable<X> property does not list
      // itself among its interfaces. Otherwise the first generic IEnumerable interface is used, so
      // a Dictionary<K,V> gives KeyValuePair<K,V>. Non-generic collections fall back to object.
      var enumerableType = collectionType.IsGenericType && collectionType.GetGenericTypeDefinition() == typeof(IEnumerable<>)
        ? collectionType
        : collectionType.GetInterfaces().FirstOrDefault(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IEnumerable<>));
      return enumerableType?.GetGenericArguments()[0] ?? typeof(object);
    }
  }
}
