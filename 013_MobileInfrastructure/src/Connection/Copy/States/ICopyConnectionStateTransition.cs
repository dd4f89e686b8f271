/*
 * Lets a connection state request a move to the disconnected, connecting, authenticating,
 * authenticated or connect-failed state. Every move except the one to disconnected carries the
 * login-with-token context, and the failed move also carries the error.
 */
using Common.Domain.Connection;
using Mobile.Infrastructure.Connection.Copy.Contexts;

namespace Mobile.Infrastructure.Connection.Copy.States
{
    public interface ICopyConnectionStateTransition
    {
        void MoveToDisconnectedState(DisconnectReason disconnectReason);
        void MoveToConnectingState(ILoginWithTokenContext loginWithTokenContext);
        void MoveToAuthenticatingState(ILoginWithTokenContext loginWithTokenContext);
        void MoveToAuthenticatedState(ILoginWithTokenContext loginWithTokenContext);
        void MoveToConnectFailedState(ILoginWithTokenContext loginWithTokenContext, Error error);
    }
}
