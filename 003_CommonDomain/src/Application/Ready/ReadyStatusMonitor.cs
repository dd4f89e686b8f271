/*
 * Gives ReadyStatusWrapper over the given providers the IReadyStatusMonitor type; all behaviour
 * comes from the base.
 */
namespace Common.Domain.Application.Ready
{
    public class ReadyStatusMonitor : ReadyStatusWrapper, IReadyStatusMonitor
    {
        public ReadyStatusMonitor(params IReadyStatusProvider[] providers)
            : base(providers)
        {
        }
    }
}
