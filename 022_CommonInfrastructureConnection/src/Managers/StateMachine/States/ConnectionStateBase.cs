/*
 * Holds the shared context and transition that every state uses. Initialize must set them before
 * Enter is called, because Enter reads Context at once. Subclasses override Enter and Exit and
 * call the base versions. They react to CId readiness through the two virtual handlers and
 * override the login and disconnect operations they handle differently. The Exited flag lets
 * handlers tell that a state has already been left.
 */
using System;
using Common.Domain.Account;
using Common.Domain.Application.Ready;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Connection.Managers.StateMachine.States
{
    /// <summary>
    /// Base for every connection state. It wires CId readiness events on Enter and unwires them on
    /// Exit. By default it refuses PELLARO login and sends password login through the password state.
    /// </summary>
    public abstract class ConnectionStateBase : IConnectionState
    {
        protected readonly ILogger Logger;

        protected ConnectionStateBase(string name)
        {
            Name = name;
            Logger = LoggerFactory.GetClassLogger(name);
        }

        /// <summary>
        /// Set by Exit and never reset, so it stays true for the rest of the object's life.
        /// </summary>
        protected bool Exited
        {
            get;
            private set;
        }

        public IConnectionStateContext Context
        {
            get;
            private set;
        }

        public IConnectionStateTransition Transition
        {
            get;
            private set;
        }

        public void Initialize(IConnectionStateContext context, IConnectionStateTransition transition)
        {
            Context = context;
            Transition = transition;
        }

        public virtual void Enter()
        {
            Context.CIdMainConnectionManager.Ready += OnCIdConnectionReady;
            Context.CIdMainConnectionManager.NotReady += OnCIdConnectionNotReady;
        }

        public virtual void Exit()
        {
            Context.CIdMainConnectionManager.Ready -= OnCIdConnectionReady;
            Context.CIdMainConnectionManager.NotReady -= OnCIdConnectionNotReady;

            Exited = true;
        }

        public string Name
        {
            get;
        }

        public event Action CanLoginToServerChanged;

        public virtual bool CanLoginToServerWithPELLARO(ITraderCredentials credentials)
        {
            return false;
        }

        public virtual IPromise<AuthenticationActionResult> LoginToServerWithPELLARO(ITraderCredentials credentials)
        {
            // Built from an internal-error result and makes no transition, so a refused PELLARO
            // login leaves the current state in place.
            return new Promise<AuthenticationActionResult>(new AuthenticationActionResult(ConnectionFailedResult.InternalError));
        }

        public virtual bool CanLoginToServerWithPassword(ITraderCredentials credentials)
        {
            // Null credentials, or credentials without a remembered password, cannot use password
            // login.
            return credentials != null && credentials.IsPasswordRemembered;
        }

        public virtual IPromise<AuthenticationActionResult> LoginToServerWithPassword(ITraderCredentials credentials)
        {
            var promise = new Promise<AuthenticationActionResult>();
            // The promise is handed to the authenticating state, which completes it when that
            // state is left.
            Transition.MoveToAuthenticatingToServerWithPasswordState(credentials, promise);
            return promise;
        }

        public virtual void DisconnectFromServer(DisconnectReason reason)
        {
            // Only asks the server connection manager to disconnect. States that must also move
            // elsewhere, such as the authenticating states, transition first and then call this.
            Context.ServerConnectionManager.Disconnect(reason);
        }

        protected virtual void OnCIdConnectionReady()
        {
            Logger.Info("OnCIdConnectionReady");
        }

        protected virtual void OnCIdConnectionNotReady()
        {
            Logger.Info("OnCIdConnectionNotReady");
        }

        protected void RaiseCanLoginToServerChanged()
        {
            CanLoginToServerChanged.Raise();
        }
    }
}
