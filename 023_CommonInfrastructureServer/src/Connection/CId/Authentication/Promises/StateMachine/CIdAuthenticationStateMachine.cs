/*
 * Drives one authentication attempt as a sequence of states. Run builds a shared context, obtains
 * a transition object from the factory and handles its MoveRequested events. Each move exits the
 * old state, enters the new one and, if the new state is final, raises Finished with that state's
 * auth response and error. Once a final state is current, every later move is ignored, including
 * the move to the cancelled state that follows a token cancellation. Dispose detaches both event
 * handlers.
 */
using System;
using Common.Domain.CId;
using Common.Domain.Connection;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Instrumentation;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine
{
    [Export(InstanceKind.PerDependency, typeof(ICIdAuthenticationStateMachine))]
    public class CIdAuthenticationStateMachine : ICIdAuthenticationStateMachine
    {
        private readonly object _authRequest;
        private readonly IPublicCancellationToken _cancellationToken;
        private readonly ICIdConnection _connection;
        private readonly bool _isAuthenticated;
        private readonly ILogger _logger;
        private readonly ICIdAuthenticationTransitionFactory _transitionFactory;
        private ICIdAuthenticationState _currentState;
        private ICIdAuthenticationTransition _transition;

        public CIdAuthenticationStateMachine(bool isAuthenticated, object authRequest, ICIdConnection connection, IPublicCancellationToken cancellationToken, ICIdAuthenticationTransitionFactory transitionFactory)
        {
            _isAuthenticated = isAuthenticated;
            _authRequest = authRequest;
            _connection = connection;
            _cancellationToken = cancellationToken;
            _transitionFactory = transitionFactory;
            // The logger name gets a runtime-generated id appended, so log lines from concurrent
            // machines can be told apart.
            _logger = LoggerFactory.GetClassLogger(nameof(CIdAuthenticationStateMachine) + RuntimeIdProvider.GenerateId());
        }

        public void Run()
        {
            var context = new CIdAuthenticationStateContext
            {
                AuthenticationRequest = _authRequest,
                CancellationToken = _cancellationToken,
                Connection = _connection
            };

            // The factory needs the context, so the context is built first. Transition is assigned
            // afterwards, which leaves the context and the transition referring to each other.
            _transition = _transitionFactory.Create(context);
            context.Transition = _transition;

            // Both handlers are attached before the first move. Without MoveRequested, the first
            // state would never be entered.
            _transition.MoveRequested += OnMoveRequested;
            _cancellationToken.Canceled += OnCancelled;
            MoveToFirstState();
        }

        public event Action<FinishedEventArgs> Finished;

        private void MoveToFirstState()
        {
            // A token that is already cancelled sends the run straight to the cancelled state
            // instead of starting any other flow.
            if (_cancellationToken.IsCanceled)
            {
                _transition.MoveToCancelledState();
                return;
            }
            // An already authenticated connection skips the connect step. It starts at attaching
            // the referral account, with a placeholder object as the response.
            if (_isAuthenticated)
            {
                _transition.MoveToAttachReferralAccountState(new AnyAuthResponseToConsiderOperationSuccessful());
                return;
            }
            _transition.MoveToConnectState();
        }

        private void OnCancelled()
        {
            _transition.MoveToCancelledState();
        }

        private void OnMoveRequested(ICIdAuthenticationState state)
        {
            // Guard that keeps a finished outcome fixed. For example, a cancellation that arrives
            // after a final success state is logged and dropped.
            if (_currentState is IFinalState)
            {
                _logger.Info("Move to " + state.GetType().Name + " is ignored because current state " + _currentState.GetType().Name + " is final");
                return;
            }
            // There is no previous state on the first move, hence the null-conditional.
            _currentState?.Exit();
            _logger.Info("Move to " + state.GetType().Name);
            _currentState = state;
            _currentState.Enter();
            RaiseFinishedIfNeeded();
        }

        private void RaiseFinishedIfNeeded()
        {
            if (!(_currentState is IFinalState final))
            {
                return;
            }

            // Both values come from the final state and are passed on unchanged. The promise
            // decides which one applies.
            var error = final.GetError();
            var authResponse = final.GetAuthResponse();
            Finished.Raise(new FinishedEventArgs(authResponse, error));
        }

        public void Dispose()
        {
            // _transition is null if Dispose is called before Run.
            if (_transition != null)
            {
                _transition.MoveRequested -= OnMoveRequested;
            }
            _cancellationToken.Canceled -= OnCancelled;
        }
    }
}
