using Core.Mapper.Converters;

namespace Core.Mapper.Configuration {
  public interface IConverterPropertyMapOptions {
    /// <summary>
    /// The value is passed through the converter before it is stored and after it is read.
    /// </summary>
    void UseTypeConverter<TConverter>() where TConverter : ITypeConverter, new();
  }
}
