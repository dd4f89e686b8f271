/*
 * Gives connection states access to the server connection manager and the CId main connection
 * manager.
 */
using Common.Domain.CId.Authentication;

namespace Common.Infrastructure.Connection.Managers.StateMachine
{
    public interface IConnectionStateContext
    {
        IServerConnectionManager ServerConnectionManager { get; }
        ICIdMainConnectionManager CIdMainConnectionManager { get; }
    }
}
