/*
 * One state of the login state machine. Initialize supplies the context and transition that its
 * properties expose, and Enter and Exit bracket its active period. It answers whether credentials
 * can log in by PELLARO or by password, performs either login and returns a promise of the
 * authentication result, and handles disconnect requests. CanLoginToServerChanged signals that
 * those answers may differ.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Connection;
using Common.Domain.Promises;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States
{
    public interface IConnectionState
    {
        string Name { get; }
        IConnectionStateContext Context { get; }
        IConnectionStateTransition Transition { get; }
        void Initialize(IConnectionStateContext context, IConnectionStateTransition transition);
        void Enter();
        void Exit();
        bool CanLoginToServerWithPELLARO(ITraderCredentials credentials);
        bool CanLoginToServerWithPassword(ITraderCredentials credentials);
        IPromise<AuthenticationActionResult> LoginToServerWithPELLARO(ITraderCredentials credentials);
        IPromise<AuthenticationActionResult> LoginToServerWithPassword(ITraderCredentials credentials);

        event Action CanLoginToServerChanged;
        void DisconnectFromServer(DisconnectReason reason);
    }
}
