/*
 * Handles the authentication result of a failed automatic account creation.
 */
using Common.Domain.Connection;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States.Authenticating
{
    public interface IAutoCreateAccountErrorHandleStrategyService
    {
        void Handle(AuthenticationActionResult result);
    }
}
