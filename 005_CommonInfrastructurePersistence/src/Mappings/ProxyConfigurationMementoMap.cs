/*
 * Maps a proxy configuration memento: its generation time under the name GenerationDate, and the
 * Proxies and FixProxies lists as collections rather than plain values.
 */
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Common.Infrastructure.Persistence.Mappings
{
  internal class ProxyConfigurationMementoMap : ClassMap<ProxyConfigurationMemento>
  {
    public ProxyConfigurationMementoMap()
    {
      Map( "GenerationDate" , _ => _.GenerationTime , ( objectToMap , value ) => objectToMap.GenerationTime  = value );
      MapAsCollection( "Proxies" , _ => _.Proxies, (objectToMap, value) => objectToMap.Proxies = value );         
      MapAsCollection( "FixProxies" , _ => _.FixProxies , (objectToMap , value) => objectToMap.FixProxies = value );      
    }
  }
}
