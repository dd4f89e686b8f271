/*
 * Top-level login state machine. It answers whether given credentials can log in by PELLARO or by
 * password, starts either kind of authentication and returns a promise of the result, raises
 * CanLoginToServerChanged when those answers may change, and disconnects from the server with a
 * reason.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Common.Infrastructure.Connection.Managers.StateMachine
{
    public interface IConnectionStateMachine : IDisposable
    {
        bool CanLoginWithPELLARO(ITraderCredentials credentials);
        bool CanLoginWithPassword(ITraderCredentials credentials);

        event Action CanLoginToServerChanged;

        IPromise<AuthenticationActionResult> AuthenticateWithPELLARO(ITraderCredentials credentials);

        IPromise<AuthenticationActionResult> AuthenticateWithPassword(ITraderCredentials credentials);

        void DisconnectFromServer(DisconnectReason reason);
    }
}
