namespace Core.Mapper.Converters {

  /// <summary>
  /// Converts a property value to the value kept in storage (Convert) and back (ConvertBack).
  /// SourceType is the property's type, DestinationType the stored one.
  /// </summary>
  public interface ITypeConverter {
    object Convert(object value);
    object ConvertBack(object value);
    System.Type SourceType { get; }
    System.Type DestinationType { get; }
  }
}
