/*
 * Maps a hub connection configuration memento: the proxy-list flag as a plain value, and its
 * custom hub settings as a nested reference.
 */
using Common.Infrastructure.Server.CId;
using Core.Mapper.Configuration;

namespace Common.Infrastructure.Persistence.Mappings.Hub
{
  public class HubConnectionConfigurationMementoMap : ClassMap<HubConnectionConfigurationMemento>
  {
    public HubConnectionConfigurationMementoMap()
    {
        Map("UseProxyList", _ => _.UseProxyList, (memento, value) => memento.UseProxyList = value);
        MapAsReference("CustomHubSettings", _ => _.CustomHubSettings, (memento, value) => memento.CustomHubSettings = value);
    }
  }
}
