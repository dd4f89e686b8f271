/*
 * Turns a sequence of service states into indented JSON text.
 */
using System.Collections.Generic;
using Common.Domain.Application;
using Common.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace Common.Infrastructure.Instrumentation.IntelligenceLogging
{
    public class ApplicationStateSerializer : IApplicationStateSerializer
    {
        public string Serialize(IEnumerable<IServiceState> serviceStates)
        {
            // Fresh settings are built on every call, so no state is shared between calls;
            // StringEnumConverter writes enum values by name instead of by number.
            JsonSerializerSettings serializationSettings = new JsonSerializerSettings
            {
                Formatting = Formatting.Indented,
                Converters = { new StringEnumConverter() }
            };

            return JsonConvert.SerializeObject(serviceStates, serializationSettings);
        }
    }
}
