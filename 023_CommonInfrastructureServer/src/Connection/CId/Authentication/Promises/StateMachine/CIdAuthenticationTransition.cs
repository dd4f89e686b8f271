/*
 * Turns requests for the next step of the authentication state machine into new state objects,
 * announced through the MoveRequested event. The successful path the states request runs in this
 * order: connect, check application version, authenticate, attach referral account, obtain GUI
 * settings, done. Every step can divert to the error state. Each move builds a fresh state from
 * its factory, passing the shared context and, where needed, the authentication response or the
 * error. This type does not enter or exit states itself; it only raises the event for its
 * listener.
 */
using System;
using Common.Domain.Connection;
using Common.Infrastructure.Server;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.States;
using Core.Container;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;

namespace Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine
{
    /// <summary>
    /// Exported per dependency, so each context gets its own transition and its own MoveRequested
    /// subscribers.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(Common.Infrastructure.Server.Connection.CId.Authentication.Promises.StateMachine.ICIdAuthenticationTransition))]
    public class CIdAuthenticationTransition : ICIdAuthenticationTransition
    {
        private readonly IFactory<ICIdAuthenticationStateContext, object, AttachReferralAccountState> _attachReferralAccountStateFactory;
        private readonly IFactory<ICIdAuthenticationStateContext, AuthenticateState> _authenticateStateFactory;
        private readonly IFactory<ICIdAuthenticationStateContext, CancelledState> _cancelledStateFactory;
        private readonly IFactory<ICIdAuthenticationStateContext, CheckApplicationVersionState> _checkApplicationVersionStateFactory;
        private readonly IFactory<ICIdAuthenticationStateContext, ConnectState> _connectStateFactory;
        /// <summary>
        /// The same context is passed to every state this type creates, so all states of one run
        /// share its connection, request, cancellation token and transition.
        /// </summary>
        private readonly ICIdAuthenticationStateContext _context;
        /// <summary>
        /// The factories that take an object argument carry the authentication response forward:
        /// attach referral, obtain GUI settings and done.
        /// </summary>
        private readonly IFactory<ICIdAuthenticationStateContext, object, DoneState> _doneStateFactory;
        private readonly IFactory<ICIdAuthenticationStateContext, Error, ErrorState> _errorStateFactory;
        private readonly IFactory<ICIdAuthenticationStateContext, object, ObtainGuiSettingsState> _obtainGuiSettingsStateFactory;

        public CIdAuthenticationTransition(ICIdAuthenticationStateContext context,
            IFactory<ICIdAuthenticationStateContext, ConnectState> connectStateFactory,
            IFactory<ICIdAuthenticationStateContext, CancelledState> cancelledStateFactory,
            IFactory<ICIdAuthenticationStateContext, object, AttachReferralAccountState> attachReferralAccountStateFactory,
            IFactory<ICIdAuthenticationStateContext, AuthenticateState> authenticateStateFactory,
            IFactory<ICIdAuthenticationStateContext, CheckApplicationVersionState> checkApplicationVersionStateFactory,
            IFactory<ICIdAuthenticationStateContext, Error, ErrorState> errorStateFactory,
            IFactory<ICIdAuthenticationStateContext, object, DoneState> doneStateFactory,
            IFactory<ICIdAuthenticationStateContext, object, ObtainGuiSettingsState> obtainGuiSettingsStateFactory)
        {
            _context = context;
            _connectStateFactory = connectStateFactory;
            _cancelledStateFactory = cancelledStateFactory;
            _attachReferralAccountStateFactory = attachReferralAccountStateFactory;
            _authenticateStateFactory = authenticateStateFactory;
            _checkApplicationVersionStateFactory = checkApplicationVersionStateFactory;
            _errorStateFactory = errorStateFactory;
            _doneStateFactory = doneStateFactory;
            _obtainGuiSettingsStateFactory = obtainGuiSettingsStateFactory;
        }

        public void MoveToCheckApplicationVersionState()
        {
            RaiseMoveRequested(_checkApplicationVersionStateFactory.Create(_context));
        }

        public void MoveToErrorState(Error error)
        {
            var nextState = _errorStateFactory.Create(_context, error);
            RaiseMoveRequested(nextState);
        }

        public void MoveToAuthenticateState()
        {
            RaiseMoveRequested(_authenticateStateFactory.Create(_context));
        }

        /// <summary>
        /// Called by AuthenticateState with the server's response, which is then threaded through
        /// the later states until DoneState exposes it.
        /// </summary>
        public void MoveToAttachReferralAccountState(object authResponse)
        {
            RaiseMoveRequested(_attachReferralAccountStateFactory.Create(_context, authResponse));
        }

        public void MoveToObtainGuiSettingsState(object authResponse)
        {
            RaiseMoveRequested(_obtainGuiSettingsStateFactory.Create(_context, authResponse));
        }

        /// <summary>
        /// Takes the same response object obtained during authentication, so the final state can
        /// return it as the run's result.
        /// </summary>
        public void MoveToDoneState(object authResponse)
        {
            RaiseMoveRequested(_doneStateFactory.Create(_context, authResponse));
        }

        public void MoveToConnectState()
        {
            RaiseMoveRequested(_connectStateFactory.Create(_context));
        }

        /// <summary>
        /// The listener receives each newly created state. Raising with no subscriber goes through
        /// the Raise extension rather than a direct delegate call.
        /// </summary>
        public event Action<ICIdAuthenticationState> MoveRequested;

        public void MoveToCancelledState()
        {
            RaiseMoveRequested(_cancelledStateFactory.Create(_context));
        }

        /// <summary>
        /// Every move goes through here, so state creation happens before the event fires and the
        /// listener always receives a fully constructed state.
        /// </summary>
        private void RaiseMoveRequested(ICIdAuthenticationState state)
        {
            MoveRequested.Raise(state);
        }
    }
}
