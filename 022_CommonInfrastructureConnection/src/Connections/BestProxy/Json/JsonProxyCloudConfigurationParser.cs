/*
 * Turns raw JSON text into a JsonProxyCloudConfiguration through the injected serialization
 * service and does no checks of its own. ProxyCloudConfigurationParser calls it, logs any
 * exception it throws, and then runs the validator on the result.
 */
using Common.Domain.JsonSerialization;
using Core.Container.Attributes;

namespace Common.Infrastructure.Connection.Connections.BestProxy.Json
{
    [Export(InstanceKind.Single, typeof(IJsonProxyCloudConfigurationParser))]
    public class JsonProxyCloudConfigurationParser : IJsonProxyCloudConfigurationParser
    {
        private readonly IJsonSerializationService _jsonSerializationService;

        public JsonProxyCloudConfigurationParser(IJsonSerializationService jsonSerializationService)
        {
            _jsonSerializationService = jsonSerializationService;
        }

        /// <summary>
        /// Whatever the serializer returns or throws passes straight through, including a null root
        /// object.
        /// </summary>
        public JsonProxyCloudConfiguration Parse(string content)
        {
            return _jsonSerializationService.Deserialize<JsonProxyCloudConfiguration>(content);
        }
    }
}
