using System;
using System.Globalization;

namespace Core.Mapper {

  /// <summary>
  /// Turns a value read from storage into the type of the property it is restored to. Stored
  /// numbers may be of another width than the property (a byte colour part into an int, an int into
  /// a long), and enums may be stored as their number or name.
  /// </summary>
  internal static class StoredValues {
    public static object ToType(object value, Type type) {
      if (value == null) {
        // A null read into a non-nullable value type gives its default.
        return type.IsValueType && Nullable.GetUnderlyingType(type) == null ? Activator.CreateInstance(type) : null;
      }

      if (type.IsInstanceOfType(value)) {
        return value;
      }

      var targetType = Nullable.GetUnderlyingType(type) ?? type;
      if (targetType.IsInstanceOfType(value)) {
        return value;
      }

      if (targetType.IsEnum) {
        return value is string name
          ? Enum.Parse(targetType, name)
          : Enum.ToObject(targetType, Convert.ToInt64(value, CultureInfo.InvariantCulture));
      }

      if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(targetType)) {
        return Convert.ChangeType(value, targetType, CultureInfo.InvariantCulture);
      }

      throw new InvalidCastException($"Stored value of type {value.GetType()} can not be restored as {type}");
    }
  }
}
