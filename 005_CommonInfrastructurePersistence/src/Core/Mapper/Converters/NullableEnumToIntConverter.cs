using System;
using System.Globalization;

namespace Core.Mapper.Converters {

  /// <summary>
  /// Like EnumToIntConverter, but a null enum is stored as null and read back as null rather than
  /// as the enum's zero member.
  /// </summary>
  public class NullableEnumToIntConverter<TEnum> : ITypeConverter where TEnum : struct, Enum {
    public object Convert(object value) {
      return value == null ? (object)null : System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
    }

    public object ConvertBack(object value) {
      if (value == null) {
        return null;
      }
      return (TEnum)Enum.ToObject(typeof(TEnum), System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
    }

    public Type SourceType => typeof(TEnum?);

    public Type DestinationType => typeof(int?);
  }
}
