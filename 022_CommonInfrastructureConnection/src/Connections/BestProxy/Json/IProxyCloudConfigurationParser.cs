/*
 * Parses string content directly into the domain ProxyConfigurationWithFixInfo.
 */
using Common.Domain.Connection;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Json
{
    public interface IProxyCloudConfigurationParser
    {
        ProxyConfigurationWithFixInfo Parse(string content);
    }
}
