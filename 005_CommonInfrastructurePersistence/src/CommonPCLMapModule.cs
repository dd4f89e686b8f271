/*
 * Collects the memento maps for the proxy configuration, server proxy info, proxy environment,
 * color, custom hub settings and hub connection configuration mementoes, each registered as a
 * factory delegate that builds a new map.
 */
using Common.Domain.Persistence;
using Common.Infrastructure.Persistence.Mappings.Hub;
using Common.Infrastructure.Server.CId;
using Core.Mapper.Configuration;

namespace Common.Infrastructure.Persistence {

  public class CommonPCLMapModule : MapModule {
    public CommonPCLMapModule() {
      Register(() => new Mappings.ProxyConfigurationMementoMap());
      Register(() => new Mappings.ServerProxyInfoMementoMap());
      Register(() => new Mappings.ProxyEnvironmentMementoMap());

      Register(() => new ColorMementoMap());

      Register(() => new CustomHubSettingsMementoMap());
      Register(() => new HubConnectionConfigurationMementoMap());
    }
  }

}
