using System;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Domain.Connection.Copy;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    /// <summary>
    /// Owns the current copy connection state and turns transition requests into exit, initialize
    /// and enter calls. It is also the context the states work in. Everything runs on the main
    /// thread.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Copy", typeof(ICopyStateMachine))]
    public class CopyStateMachine : ICopyStateMachine, ICopyConnectionManagerStateContext
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(CopyStateMachine));

        private readonly ICopyConnectionStateTransition _transition;

        /// <summary>
        /// Always not null
        /// </summary>
        private ICopyConnectionState _state;

        public CopyStateMachine(ICopyConnection connection, IConnectionManagerStateTransitionFactory transitionFactory)
        {
            Connection = connection;
            _transition = transitionFactory.Create(OnMovedToState);
            // Starts disconnected; the first state is initialized but not entered, so nothing is
            // disconnected at startup.
            _state = new DisconnectedState(DisconnectReason.Unknown);
            _state.Initialize(this, _transition);
        }

        public ICopyConnection Connection { get; }

        public event Action StateChanged;

        public CIdMainConnectionState ConnectionState => _state.ConnectionState;

        public IPromise<CIdTokenAuthenticationResult> LoginWithToken(string authToken, string reconnectToken)
        {
            ThreadAssert.IsMain();
            return _state.LoginWithToken(authToken, reconnectToken);
        }

        public void OnDisconnected(DisconnectReason disconnectReason)
        {
            ThreadAssert.IsMain();
            _state.OnDisconnected(disconnectReason);
        }

        private void OnMovedToState(ICopyConnectionState newState)
        {
            var oldState = _state;
            _logger.Info($"Moving {oldState.GetType().Name} -> {newState.GetType().Name}");
            oldState.Exit();
            // A state may move on from inside Enter, which re-enters this method, so _state must
            // point to the new state before Enter runs.
            _state = newState;
            newState.Initialize(this, _transition);
            newState.Enter();
            StateChanged.Raise();
        }
    }
}
