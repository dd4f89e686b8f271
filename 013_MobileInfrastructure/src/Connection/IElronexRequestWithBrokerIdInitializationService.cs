/*
 * Initializes a required request object that carries a broker id.
 */
using JetBrains.Annotations;
using Core.Connection.Protobuf.CId.Messages;

namespace Mobile.Infrastructure.Connection
{
    public interface IElronexRequestWithBrokerIdInitializationService
    {
        void Initialize([NotNull] IElronexRequestWithBrokerId request);
    }
}
