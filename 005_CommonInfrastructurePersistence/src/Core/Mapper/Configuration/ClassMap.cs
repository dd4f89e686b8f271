using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;
using Core.Mapper.Converters;

namespace Core.Mapper.Configuration {

  /// <summary>
  /// The stored keys of T, declared in the constructor of a subclass. The key is what is written to
  /// storage; renaming a key loses what was saved under the old one, renaming the property does not.
  /// Restoring creates T with its parameterless constructor, so keys missing from the storage keep
  /// the constructor's values.
  /// </summary>
  public abstract class ClassMap<T> : IClassMap where T : new() {
    private readonly List<IPropertyMap<T>> _propertyMaps = new List<IPropertyMap<T>>();

    public Type MappedType => typeof(T);

    public void Store(object source, IObjectStorage storage, IClassMapper classMapper) {
      var typedSource = (T)source;
      foreach (var propertyMap in _propertyMaps) {
        propertyMap.Store(typedSource, storage, classMapper);
      }
    }

    public object Restore(IObjectStorage storage, IClassMapper classMapper) {
      var target = new T();
      foreach (var propertyMap in _propertyMaps) {
        if (storage.ContainsKey(propertyMap.Key)) {
          propertyMap.Restore(target, storage, classMapper);
        }
      }
      return target;
    }

    /// <summary>
    /// The value is stored as it is, or through the converter chosen with UseTypeConverter.
    /// </summary>
    protected IConverterPropertyMapOptions Map<TProperty>(string key, Func<T, TProperty> getter, Action<T, TProperty> setter) {
      return Add(new ValuePropertyMap<T, TProperty>(key, getter, setter));
    }

    /// <summary>
    /// The key is the name of the member the first expression reads.
    /// </summary>
    protected IConverterPropertyMapOptions Map<TProperty>(Expression<Func<T, TProperty>> keyMember, Func<T, TProperty> getter, Action<T, TProperty> setter) {
      return Map(GetMember(keyMember).Member.Name, getter, setter);
    }

    protected IConverterPropertyMapOptions Map<TProperty>(Expression<Func<T, TProperty>> member, Action<T, TProperty> setter) {
      return Map(GetMember(member).Member.Name, member.Compile(), setter);
    }

    /// <summary>
    /// Reads and writes the member itself, so the member must be writable.
    /// </summary>
    protected IConverterPropertyMapOptions Map<TProperty>(Expression<Func<T, TProperty>> member) {
      var memberExpression = GetMember(member);
      var value = Expression.Parameter(typeof(TProperty), "value");
      var setter = Expression.Lambda<Action<T, TProperty>>(Expression.Assign(memberExpression, value), member.Parameters[0], value).Compile();
      return Map(memberExpression.Member.Name, member.Compile(), setter);
    }

    protected void MapIntEnum<TEnum>(string key, Func<T, TEnum> getter, Action<T, TEnum> setter) where TEnum : struct, Enum {
      Map(key, getter, setter).UseTypeConverter<EnumToIntConverter<TEnum>>();
    }

    protected void MapNullableIntEnum<TEnum>(string key, Func<T, TEnum?> getter, Action<T, TEnum?> setter) where TEnum : struct, Enum {
      Map(key, getter, setter).UseTypeConverter<NullableEnumToIntConverter<TEnum>>();
    }

    /// <summary>
    /// The nested object is stored by its own class map. A stored null leaves the property as the
    /// object was constructed.
    /// </summary>
    protected void MapAsReference<TProperty>(string key, Func<T, TProperty> getter, Action<T, TProperty> setter) {
      Add(new ReferencePropertyMap<T, TProperty>(key, getter, setter, false));
    }

    /// <summary>
    /// As MapAsReference, but a stored null is read back as null.
    /// </summary>
    protected void MapAsNullable<TProperty>(string key, Func<T, TProperty> getter, Action<T, TProperty> setter) {
      Add(new ReferencePropertyMap<T, TProperty>(key, getter, setter, true));
    }

    /// <summary>
    /// Each item of a mapped type is stored by its class map; read back as TCollection (an array, a
    /// list or a collection with an Add method).
    /// </summary>
    protected ICollectionMapOptions MapAsCollection<TCollection>(string key, Func<T, TCollection> getter, Action<T, TCollection> setter) where TCollection : IEnumerable {
      var collectionMap = new CollectionPropertyMap<T, TCollection>(key, getter, setter);
      Add(collectionMap);
      return collectionMap;
    }

    protected void MapAsDictionary<TKey, TValue>(string key, Func<T, Dictionary<TKey, TValue>> getter, Action<T, Dictionary<TKey, TValue>> setter) {
      Add(new DictionaryPropertyMap<T, TKey, TValue>(key, getter, setter));
    }

    private TPropertyMap Add<TPropertyMap>(TPropertyMap propertyMap) where TPropertyMap : IPropertyMap<T> {
      _propertyMaps.Add(propertyMap);
      return propertyMap;
    }

    private static MemberExpression GetMember(LambdaExpression expression) {
      var body = expression.Body;
      if (body is UnaryExpression unary && unary.NodeType == ExpressionType.Convert) {
        body = unary.Operand;
      }
      if (body is MemberExpression member && (member.Member is PropertyInfo || member.Member is FieldInfo)) {
        return member;
      }
      throw new ArgumentException($"{expression} does not read a property or field of {typeof(T)}", nameof(expression));
    }
  }
}
