/*
 * Stores one property's value directly under its key, or the converted value when a converter is
 * set. Restore applies ConvertBack first and then converts the result to the property type.
 */
using System;
using Core.Mapper.Converters;

namespace Core.Mapper.Configuration {

  /// <summary>
  /// Stores the property value itself, or what its converter turns it into.
  /// </summary>
  internal class ValuePropertyMap<T, TProperty> : IPropertyMap<T>, IConverterPropertyMapOptions {
    private readonly Func<T, TProperty> _getter;
    private readonly Action<T, TProperty> _setter;
    private ITypeConverter _converter;

    public ValuePropertyMap(string key, Func<T, TProperty> getter, Action<T, TProperty> setter) {
      Key = key;
      _getter = getter;
      _setter = setter;
    }

    public string Key { get; }

    public void UseTypeConverter<TConverter>() where TConverter : ITypeConverter, new() {
      // Only the last converter set is kept. It is used in both directions, so it must be set
      // before any value is stored.
      _converter = new TConverter();
    }

    public void Store(T source, IObjectStorage storage, IClassMapper classMapper) {
      object value = _getter(source);
      storage[Key] = _converter == null ? value : _converter.Convert(value);
    }

    public void Restore(T target, IObjectStorage storage, IClassMapper classMapper) {
      var value = storage[Key];
      if (_converter != null) {
        value = _converter.ConvertBack(value);
      }
      // The cast needs StoredValues.ToType to return a value the property type can hold, and it
      // throws otherwise.
      _setter(target, (TProperty)StoredValues.ToType(value, typeof(TProperty)));
    }
  }
}
