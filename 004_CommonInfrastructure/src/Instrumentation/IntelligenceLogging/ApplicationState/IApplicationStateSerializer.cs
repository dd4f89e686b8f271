/*
 * Serializes a sequence of service states into one string for intelligence logging.
 */
namespace Common.Infrastructure.Instrumentation.IntelligenceLogging.ApplicationState
{
    using System.Collections.Generic;

    using Common.Domain.Application;

    public interface IApplicationStateSerializer
    {
        string Serialize(IEnumerable<IServiceState> serviceStates);
    }
}
