using System;
using Core.Mapper.Converters;

namespace Core.Mapper.Configuration {

  /// <summary>
  /// Stores an enum by its member name, so renumbering members keeps stored data readable while
  /// renaming them does not. A missing or empty stored value reads back as the enum's default.
  /// </summary>
  public class EnumToStringConverter<TEnum> : ITypeConverter where TEnum : struct, Enum {
    public object Convert(object value) {
      return value?.ToString();
    }

    public object ConvertBack(object value) {
      if (value == null || value is string text && text.Length == 0) {
        return default(TEnum);
      }
      return value is string name ? Enum.Parse<TEnum>(name) : (TEnum)Enum.ToObject(typeof(TEnum), value);
    }

    public Type SourceType => typeof(TEnum);

    public Type DestinationType => typeof(string);
  }
}
