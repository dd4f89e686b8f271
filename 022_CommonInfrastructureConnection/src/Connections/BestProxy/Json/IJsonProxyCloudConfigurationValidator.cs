/*
 * Validates a parsed JSON proxy cloud configuration, returning nothing.
 */
namespace Common.Infrastructure.Connection.Connections.BestProxy.Json
{
    public interface IJsonProxyCloudConfigurationValidator
    {
        void Validate(JsonProxyCloudConfiguration proxyCloudConfiguration);
    }
}
