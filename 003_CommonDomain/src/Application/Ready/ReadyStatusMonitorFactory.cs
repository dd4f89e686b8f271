/*
 * A single exported factory; each Create call builds a new ReadyStatusMonitor over the given
 * providers, so monitors are never shared between calls.
 */
using Core.Container.Attributes;

namespace Common.Domain.Application.Ready
{
    [Export(InstanceKind.Single, typeof(IReadyStatusMonitorFactory))]
    public class ReadyStatusMonitorFactory : IReadyStatusMonitorFactory
    {
        public IReadyStatusMonitor Create(params IReadyStatusProvider[] providers)
        {
            return new ReadyStatusMonitor(providers);
        }
    }
}
