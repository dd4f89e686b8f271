/*
 * Checks whether it can connect for a login and authenticates with it; the login parameter is
 * nullable. Failures arrive through ConnectionFailed.
 */
using Common.Domain.Connection.Providers;
using Common.Domain.Application.Ready;
using System;

namespace Common.Domain.Connection
{
    public interface IAutoConnectStrategy : IDisposable
    {
        event Action<ConnectionFailedResult> ConnectionFailed;

        bool CanConnectWithUser(long? login);
        void Authenticate(long? login);
    }
}
