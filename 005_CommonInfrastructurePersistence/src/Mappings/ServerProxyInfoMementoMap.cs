/*
 * Maps a server proxy info memento: five scalar fields, some under names that differ from their
 * properties, plus its proxy environments as a collection.
 */
using Common.Domain.Persistence;
using Core.Mapper.Configuration;

namespace Common.Infrastructure.Persistence.Mappings
{
  internal class ServerProxyInfoMementoMap : ClassMap<ServerProxyInfoMemento>
  {
    public ServerProxyInfoMementoMap()
    {
      // The mapped name Server holds the server IP address.
      Map( "Server" , _ => _.ServerIpAddress , ( objectToMap , value ) => objectToMap.ServerIpAddress = value );
      Map( "ProxyToServerLatency" , _ => _.ProxyToServerLatency , ( objectToMap , value ) => objectToMap.ProxyToServerLatency = value );
      // The name Latency holds the user-to-proxy latency, kept apart from ProxyToServerLatency
      // just above.
      Map( "Latency" , _ => _.UserToProxyLatency , ( objectToMap , value ) => objectToMap.UserToProxyLatency = value );
      Map( "FriendlyName", _ => _.FriendlyName, (objectToMap, value) => objectToMap.FriendlyName = value );
      Map( "HostName", _ => _.HostName, (objectToMap, value) => objectToMap.HostName = value );
      MapAsCollection( "ProxyEnvironments" , _ => _.ProxyEnvironments , ( objectToMap , value ) => objectToMap.ProxyEnvironments = value );      
    }
  }
}
