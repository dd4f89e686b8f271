/*
 * Parses string content into a JsonProxyCloudConfiguration.
 */
namespace Common.Infrastructure.Connection.Connections.BestProxy.Json
{
    public interface IJsonProxyCloudConfigurationParser
    {
        JsonProxyCloudConfiguration Parse(string content);
    }
}
