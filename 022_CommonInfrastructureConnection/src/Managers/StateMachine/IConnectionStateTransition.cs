/*
 * Switches the login state machine between its states and raises MovedToState with the state
 * entered. The moves to the password, CId-token and PELLARO-token authenticating states and to the
 * auto-authenticate fork take the credentials and a result promise, so the same promise travels on
 * to the next state; every other move takes no arguments. The remaining targets cover full
 * disconnect and readiness, the authenticated and disconnected forks, waiting for and selecting
 * cloud accounts, automatic trading account creation and selection, and a trading account check.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.Managers.StateMachine.States;

namespace Common.Infrastructure.Connection.Managers.StateMachine
{
    public interface IConnectionStateTransition
    {
        event Action<IConnectionState> MovedToState;

        void MoveToAutoSelectTradingAccountOfPellaroState();
        void MoveToAllConnectionsDisconnectedState();

        void MoveToAllConnectionsReadyState();

        void MoveToAuthenticatingToServerWithPasswordState(ITraderCredentials credentials,
            Promise<AuthenticationActionResult> authenticationActionResultPromise);

        void MoveToAuthenticatingToServerWithCIdTokenState(ITraderCredentials credentials,
            Promise<AuthenticationActionResult> authenticationActionResultPromise);

        void MoveToReceivingPellaroAuthenticationTokenState(ITraderCredentials credentials,
            Promise<AuthenticationActionResult> authenticationActionResultPromise);

        void MoveToAuthenticatedToServerState();
        void MoveToWaitForCloudAccountsState();
        void MoveToDisconnectedFromServerForkState();
        void MoveToAuthenticatedToServerForkState();

        void MoveToAutoAuthenticateToServerForkState(ITraderCredentials credentials,
            Promise<AuthenticationActionResult> authenticationActionResultPromise);

        void MoveToAutoCreateTradingAccountState();
        void MoveToAutoSelectCloudCredentialsState();
        void MoveToCheckTradingAccountState();
    }
}
