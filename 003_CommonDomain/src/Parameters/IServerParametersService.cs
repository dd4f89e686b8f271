/*
 * Server parameters: product, plant and server ids, broker name, web socket port, a flag, and the
 * built-in proxy configuration.
 */
using Common.Domain.Connection;

namespace Common.Domain.Parameters
{
    public interface IServerParametersService
    {
        string ProductId { get; }

		bool IsBpaChosen { get; }

		string CurrentServer { get; }

		string PlantId { get; }

		string ImmutableSimplifiedBrokerName { get; }

		int ServerWebSocketPort { get; }

        ProxyConfigurationWithFixInfo BuiltInProxyConfiguration { get; }
    }
}
