/*
 * Maps a proxy environment memento. The environment type passes through EnumToStringConverter for
 * the EnvironmentType enum, and the cast to IConverterPropertyMapOptions is what makes
 * UseTypeConverter reachable. The name and the range start and end map directly.
 */
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Common.Infrastructure.Persistence.Mappings
{
  internal class ProxyEnvironmentMementoMap : ClassMap<ProxyEnvironmentMemento>
  {
    public ProxyEnvironmentMementoMap()
    {
      ((IConverterPropertyMapOptions)Map( "EnvironmentType", _ => _.EnvironmentType, (objectToMap, value) => objectToMap.EnvironmentType = value )).UseTypeConverter<EnumToStringConverter<global::Common.Domain.Account.EnvironmentType>>();
      Map( "EnvironmentName", _ => _.EnvironmentName, (objectToMap, value) => objectToMap.EnvironmentName = value );
      Map( "RangeStart", _ => _.RangeStart, (objectToMap, value) => objectToMap.RangeStart = value );
      Map( "RangeEnd", _ => _.RangeEnd, (objectToMap, value) => objectToMap.RangeEnd = value );
    }
  }
}
