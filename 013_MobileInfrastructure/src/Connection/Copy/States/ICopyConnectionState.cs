/*
 * One state of the copy connection state machine. It reports its connection state and handles
 * token login and disconnection. It receives the shared context and a transition object through
 * Initialize, and it has Enter and Exit hooks.
 */
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Promises;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public interface ICopyConnectionState
    {
        CIdMainConnectionState ConnectionState { get; }

        [NotNull]
        IPromise<CIdTokenAuthenticationResult> LoginWithToken([NotNull]string authToken, [NotNull]string reconnectToken);

        void OnDisconnected(DisconnectReason disconnectReason);
        
        void Initialize([NotNull] ICopyConnectionManagerStateContext context,
                        [NotNull] ICopyConnectionStateTransition transition);

        void Exit();
        void Enter();
    }
}
