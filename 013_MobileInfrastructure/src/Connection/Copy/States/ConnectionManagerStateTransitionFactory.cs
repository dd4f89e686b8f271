/*
 * Keeps the dependencies the copy states need and hands them to a new
 * CopyConnectionStateTransition for each state machine that asks. Transitions differ only in their
 * move action, which is the asking machine's own callback, so a transition can change only the
 * machine that created it. The factory is registered per dependency under the Copy key, so each
 * consumer gets its own factory.
 */
using System;
using Common.Infrastructure.Connection.Connections.CId;
using Common.Infrastructure.Server.Connection.CId.Authentication;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises;
using Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    /// <summary>
    /// Gives each state machine its own transition, bound to that machine's move action.
    /// </summary>
    [Export(InstanceKind.PerDependency, "Copy", typeof(IConnectionManagerStateTransitionFactory))]
    public class ConnectionManagerStateTransitionFactory : IConnectionManagerStateTransitionFactory
    {
        private readonly IHubConnectPromiseFactory _hubConnectPromiseFactory;
        private readonly ICIdProtoAuthRequestsFactory _authRequestsFactory;
        private readonly ICIdAuthenticationErrorTranslator _errorTranslator;
        private readonly ICIdTokenAuthenticationResultFactory _resultFactory;
        private readonly IPrivateCancellationTokenFactory _privateCancellationTokenFactory;

        public ConnectionManagerStateTransitionFactory(IHubConnectPromiseFactory hubConnectPromiseFactory, ICIdProtoAuthRequestsFactory authRequestsFactory,
                                                       ICIdAuthenticationErrorTranslator errorTranslator, ICIdTokenAuthenticationResultFactory resultFactory,
                                                       IPrivateCancellationTokenFactory privateCancellationTokenFactory)
        {
            _hubConnectPromiseFactory = hubConnectPromiseFactory;
            _authRequestsFactory = authRequestsFactory;
            _errorTranslator = errorTranslator;
            _resultFactory = resultFactory;
            _privateCancellationTokenFactory = privateCancellationTokenFactory;
        }

        /// <summary>
        /// Each call returns a fresh transition. The dependencies are shared references, so every
        /// transition and every state it builds use the same factory and translator instances.
        /// </summary>
        public ICopyConnectionStateTransition Create(Action<ICopyConnectionState> moveToStateAction)
        {
            return new CopyConnectionStateTransition(moveToStateAction, _hubConnectPromiseFactory, _authRequestsFactory, _errorTranslator,
                                                     _resultFactory, _privateCancellationTokenFactory);
        }
    }
}
