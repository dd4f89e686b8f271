/*
 * Manages the server connection: authenticates a trader, disconnects with a reason, and exposes
 * connection status and the current frontend credentials.
 */
using Common.Domain.Account;
using Common.Domain.Application;
using Common.Domain.Connection;

namespace Common.Infrastructure.Connection.Managers
{
    public interface IServerConnectionManager : IServerConnectionStatusProvider, ICurrentFrontendCredentialsProvider
    {
        void Disconnect(DisconnectReason reason);
        void Authenticate(ITraderCredentials user);
    }
}
