/*
 * Server communicator that sends requests and reports readiness, with a separate Initialize step.
 */
using Common.Domain.Application.Ready;

namespace Common.Domain.Connection
{
    public interface IDelayedServerCommunicator : ICommunicator, IRequestSender, IReadyStatusProviderExtended
    {
        void Initialize();
    }
}
