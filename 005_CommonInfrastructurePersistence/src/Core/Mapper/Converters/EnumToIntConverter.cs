using System;
using System.Globalization;

namespace Core.Mapper.Converters {

  /// <summary>
  /// Stores an enum as its int value, so stored data keeps its meaning only while the members keep
  /// their numbers. A missing stored value reads back as the enum's default.
  /// </summary>
  public class EnumToIntConverter<TEnum> : ITypeConverter where TEnum : struct, Enum {
    public object Convert(object value) {
      return System.Convert.ToInt32(value, CultureInfo.InvariantCulture);
    }

    public object ConvertBack(object value) {
      if (value == null) {
        return default(TEnum);
      }
      return (TEnum)Enum.ToObject(typeof(TEnum), System.Convert.ToInt64(value, CultureInfo.InvariantCulture));
    }

    public Type SourceType => typeof(TEnum);

    public Type DestinationType => typeof(int);
  }
}
