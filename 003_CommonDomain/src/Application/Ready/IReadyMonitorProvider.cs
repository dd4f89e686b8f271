/*
 * Lists the ready-status providers that callers can monitor together.
 */
using System.Collections.Generic;

namespace Common.Domain.Application.Ready
{
    public interface IReadyMonitorProvider
    {
        IEnumerable<IReadyStatusProvider> GetReadyMonitors();
    }
}
