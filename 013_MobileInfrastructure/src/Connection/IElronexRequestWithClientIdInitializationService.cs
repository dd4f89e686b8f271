/*
 * Initializes a required request object that carries a client id.
 */
using Core.Connection.Protobuf.CId.Messages;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Connection
{
    public interface IElronexRequestWithClientIdInitializationService
    {
        void Initialize([NotNull] IElronexRequestWithClientId request);
    }
}
