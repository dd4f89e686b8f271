/*
 * Maps the proxy address, proxy port and SSO URL of a custom hub settings memento to mapper
 * entries of the same names, one plain value each.
 */
using Common.Infrastructure.Server.CId;
using Core.Mapper.Configuration;

namespace Common.Infrastructure.Persistence.Mappings.Hub
{
    public class CustomHubSettingsMementoMap : ClassMap<CustomHubSettingsMemento>
    {
        public CustomHubSettingsMementoMap()
        {
            Map("ProxyAddress", _ => _.ProxyAddress, (memento, value) => memento.ProxyAddress = value);
            Map("ProxyPort", _ => _.ProxyPort, (memento, value) => memento.ProxyPort = value);
            Map("SSOUrl", _ => _.SSOUrl, (memento, value) => memento.SSOUrl = value);
        }
    }
}
