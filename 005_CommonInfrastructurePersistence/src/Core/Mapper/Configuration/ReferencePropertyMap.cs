using System;

namespace Core.Mapper.Configuration {

  /// <summary>
  /// Stores a nested object as its own storage, written by the class map of its type.
  /// </summary>
  internal class ReferencePropertyMap<T, TProperty> : IPropertyMap<T> {
    private readonly Func<T, TProperty> _getter;
    private readonly Action<T, TProperty> _setter;
    private readonly bool _restoreNull;

    /// <summary>
    /// restoreNull: a stored null is set to the property; otherwise the property keeps the object
    /// it was constructed with.
    /// </summary>
    public ReferencePropertyMap(string key, Func<T, TProperty> getter, Action<T, TProperty> setter, bool restoreNull) {
      Key = key;
      _getter = getter;
      _setter = setter;
      _restoreNull = restoreNull;
    }

    public string Key { get; }

    public void Store(T source, IObjectStorage storage, IClassMapper classMapper) {
      object value = _getter(source);
      storage[Key] = value == null ? null : classMapper.Store(value);
    }

    public void Restore(T target, IObjectStorage storage, IClassMapper classMapper) {
      switch (storage[Key]) {
        case null:
          if (_restoreNull) {
            _setter(target, default(TProperty));
          }
          break;
        case IObjectStorage nestedStorage:
          _setter(target, (TProperty)classMapper.Restore(typeof(TProperty), nestedStorage));
          break;
        default:
          throw new InvalidCastException($"Key {Key} holds {storage[Key].GetType()}, not a stored {typeof(TProperty)}");
      }
    }
  }
}
