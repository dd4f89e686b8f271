/*
 * Drives a CopyConnectionManager over a real CopyStateMachine and transition factory, with
 * FakeCopyConnection plus three small factories for auth requests, error translation and result
 * creation. FakeCopyConnection raises Connected or Disconnected inside Connect and answers every
 * SendRequestAsPromise with an already completed promise. So each LoginWithToken call has
 * finished, and its OnCompleted callback has run, before the call returns. RefuseConnect and
 * RefuseAuthentication choose the failure path. The recorded requests, connect count and last
 * disconnect reason show what the manager did to the connection. xunit builds a new instance for
 * each test, so no test sees another's flags or counters.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Common.Connection;
using Common.Domain.CId;
using Common.Domain.CId.Account;
using Common.Domain.CId.Authentication;
using Common.Domain.Connection;
using Common.Domain.Connection.Promises;
using Common.Domain.Connection.Tasks;
using Common.Domain.Promises;
using Common.Infrastructure.Connection.Connections.CId;
using Common.Infrastructure.Server.Connection.CId.Authentication;
using Common.Infrastructure.Server.Connection.CId.Authentication.Promises;
using Common.Infrastructure.Server.Connection.CId.Authentication.Protobuf;
using Common.Domain.Application.Events;
using Common.Domain.Application.Ready;
using Core.Connection.Protobuf.CId.Messages;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Connection.Copy;
using Mobile.Infrastructure.Connection.Copy;
using Mobile.Infrastructure.Connection.Copy.States;
using Xunit;

namespace Client.Tests.MobileInfrastructure
{
    /// <summary>
    /// The copy connection manager over its real state machine and states, with a copy connection
    /// that answers as the test says.
    /// </summary>
    public class CopyConnectionManagerTests
    {
        /// <summary>
        /// The manager and its state machine share this one connection, so the test sees every call
        /// either makes and can drop it from outside.
        /// </summary>
        private readonly FakeCopyConnection _connection = new FakeCopyConnection();
        private readonly CopyConnectionManager _manager;

        public CopyConnectionManagerTests()
        {
            // The auth request, error translator and result factory classes declared below set the
            // tokens, error code and profile that the tests check; the other parts are real
            // classes.
            var transitionFactory = new ConnectionManagerStateTransitionFactory(new HubConnectPromiseFactory(), new AuthRequests(),
                new ErrorTranslator(), new ResultFactory(), new PrivateCancellationTokenFactory());
            _manager = new CopyConnectionManager(_connection, new CopyStateMachine(_connection, transitionFactory),
                new RequestAsTaskSenderAdapterFactory());
        }

        [Fact]
        public void LoginWithToken_ConnectsAndAuthenticates_WithTheProfileTheServerReturned()
        {
            // Stays null unless the promise completes during the call; if it did not, the asserts
            // below would throw NullReferenceException instead of failing cleanly.
            CIdTokenAuthenticationResult result = null;

            _manager.LoginWithToken("auth", "reconnect").OnCompleted(r => result = r);

            Assert.True(result.Succeed);
            // 42 comes from ResultFactory, which builds the profile itself and ignores the
            // response's Profile, which AuthResponse leaves null.
            Assert.Equal(42, result.Profile.UserId);
            // SentRequests[0] is the object AuthRequests built from the auth token; the reconnect
            // token is not kept in it.
            Assert.Equal("auth", Assert.IsType<AuthRequest>(_connection.SentRequests[0]).AuthToken);
            Assert.Equal(CIdMainConnectionState.Authenticated, _manager.ConnectionState);
            Assert.True(_manager.IsReady);
        }

        [Fact]
        public void RefusedToken_FailsTheLoginWithTheServerError_AndDropsTheConnectionWithoutConnectionLost()
        {
            // The request promise now completes unsuccessfully, so the manager takes the error
            // path, and the error in the result is ErrorTranslator's TOKEN_REFUSED, not the
            // connection's REFUSED.
            _connection.RefuseAuthentication = true;
            var connectionLost = 0;
            _manager.ConnectionLost += () => connectionLost++;
            CIdTokenAuthenticationResult result = null;

            _manager.LoginWithToken("auth", "reconnect").OnCompleted(r => result = r);

            Assert.False(result.Succeed);
            Assert.Equal("TOKEN_REFUSED", result.Error.ErrorCode);
            Assert.Equal(CIdMainConnectionState.Disconnected, _manager.ConnectionState);
            Assert.False(_manager.IsReady);
            // The connection was ready after Connect, so the manager's Disconnect went through
            // Drop and recorded ConnectionError.
            Assert.Equal(DisconnectReason.ConnectionError, _connection.LastDisconnectReason);
            // A disconnect the manager makes itself after a refused token does not raise
            // ConnectionLost.
            Assert.Equal(0, connectionLost);
        }

        [Fact]
        public void ConnectionDropAfterLogin_IsLost_ButManualDisconnectIsNot()
        {
            var connectionLost = 0;
            _manager.ConnectionLost += () => connectionLost++;
            // The result is not read: the login has already completed, so the manager is
            // authenticated before the drop below.
            _manager.LoginWithToken("auth", "reconnect");

            // Drop raises Disconnected directly, as a loss the manager did not request, and skips
            // the IsReady check in Disconnect.
            _connection.Drop(DisconnectReason.LostHubConnection);

            Assert.Equal(1, connectionLost);
            Assert.Equal(CIdMainConnectionState.Disconnected, _manager.ConnectionState);

            // The same manager logs in again after being Disconnected, then the test disconnects
            // it by hand.
            _manager.LoginWithToken("auth", "reconnect");
            _manager.Disconnect();

            // Still 1, because a manual Disconnect does not raise ConnectionLost.
            Assert.Equal(1, connectionLost);
            Assert.Equal(CIdMainConnectionState.Disconnected, _manager.ConnectionState);
            Assert.Equal(DisconnectReason.Manually, _connection.LastDisconnectReason);
        }

        [Fact]
        public void FailedConnect_FailsTheLogin_AndASecondLoginConnectsAgain()
        {
            // Connect will raise Disconnected(ConnectionError) and never Connected, so the first
            // login fails at the hub connection step.
            _connection.RefuseConnect = true;
            CIdTokenAuthenticationResult first = null;

            _manager.LoginWithToken("auth", "reconnect").OnCompleted(r => first = r);
            // Cleared only after the first login has fully completed, which the synchronous
            // connection guarantees.
            _connection.RefuseConnect = false;
            CIdTokenAuthenticationResult second = null;
            _manager.LoginWithToken("auth", "reconnect").OnCompleted(r => second = r);

            Assert.False(first.Succeed);
            Assert.IsType<HubConnectionError>(first.Error);
            Assert.True(second.Succeed);
            // One Connect call for each login, the refused one included.
            Assert.Equal(2, _connection.ConnectCount);
            Assert.Equal(CIdMainConnectionState.Authenticated, _manager.ConnectionState);
        }

        /// <summary>
        /// The request object the tests read back from SentRequests to see which token was sent.
        /// </summary>
        private sealed class AuthRequest
        {
            public string AuthToken { get; set; }
        }

        /// <summary>
        /// The successful answer the connection returns; ResultFactory passes its tokens into the
        /// result.
        /// </summary>
        private sealed class AuthResponse : IProtoCHAuthPellaroRes
        {
            public ProtoCHPellaroProfile Profile => null;
            public string AuthToken => "auth";
            public string OneTimeAuthToken => null;
            public string ReconnectToken => "reconnect";
        }

        /// <summary>
        /// Only the token request is supported; the other sign-in kinds throw
        /// NotSupportedException, so a test that reached them would fail.
        /// </summary>
        private sealed class AuthRequests : ICIdProtoAuthRequestsFactory
        {
            public object CreateAuthenticateWithTokenRequest(string authToken, string reconnectToken) => new AuthRequest { AuthToken = authToken };
            public object CreateAuthenticateWithExternalTokenRequest(string externalToken, ExternalTokenType externalTokenType, bool keepLoggedIn) => throw new NotSupportedException();
            public object CreateAuthenticateWithCredentialsRequest(string login, string password, bool keepLoggedIn) => throw new NotSupportedException();
            public object CreateSignUpRequest(string email, string password) => throw new NotSupportedException();
        }

        /// <summary>
        /// Returns the same error for any failed result, so the refused-token test can recognise it
        /// by its code.
        /// </summary>
        private sealed class ErrorTranslator : ICIdAuthenticationErrorTranslator
        {
            public Error Translate(IResultWithResponse result) => new Error("TOKEN_REFUSED");
        }

        private sealed class ResultFactory : ICIdTokenAuthenticationResultFactory
        {
            /// <summary>
            /// Builds a profile with user id 42 and the response's auth token, and passes on the
            /// response's reconnect and auth tokens; originalAuthToken is not used.
            /// </summary>
            public CIdTokenAuthenticationResult Create(string originalAuthToken, IProtoCHAuthPellaroRes response) =>
                new CIdTokenAuthenticationResult(new CIdUserProfile(42, "a@b.c", "nick", response.AuthToken, true, DateTime.UtcNow),
                                                 response.ReconnectToken, response.AuthToken);
        }

        /// <summary>
        /// Connects at once (or drops at once when told to refuse) and answers every request at once.
        /// </summary>
        private sealed class FakeCopyConnection : ICopyConnection
        {
            /// <summary>
            /// When set, Connect raises Disconnected(ConnectionError) instead of Connected and
            /// leaves IsReady false.
            /// </summary>
            public bool RefuseConnect { get; set; }
            public bool RefuseAuthentication { get; set; }
            /// <summary>
            /// Counts every Connect call, refused or not.
            /// </summary>
            public int ConnectCount { get; private set; }
            /// <summary>
            /// Null until Drop runs, whether a test calls it or Disconnect calls it on a ready
            /// connection; a refused Connect never sets it.
            /// </summary>
            public DisconnectReason? LastDisconnectReason { get; private set; }
            public List<object> SentRequests { get; } = new List<object>();

            public bool IsReady { get; private set; }

            /// <summary>
            /// Raises its event synchronously, so the state machine sees the outcome before Connect
            /// returns.
            /// </summary>
            public void Connect(IPublicCancellationToken cancellationToken)
            {
                ConnectCount++;
                if (RefuseConnect)
                {
                    // Skips Drop, so LastDisconnectReason is left as it was.
                    Disconnected?.Invoke(DisconnectReason.ConnectionError);
                    return;
                }

                // IsReady becomes true before Connected fires, so handlers already see a ready
                // connection.
                IsReady = true;
                Connected?.Invoke();
            }

            public void Disconnect(DisconnectReason disconnectReason = DisconnectReason.Manually)
            {
                // On a connection that is not ready this does nothing and raises no event, so a
                // second Disconnect does not fire Disconnected again.
                if (!IsReady)
                    return;
                Drop(disconnectReason);
            }

            /// <summary>
            /// Public so tests can simulate a loss the manager did not request; it always raises
            /// Disconnected, ready or not.
            /// </summary>
            public void Drop(DisconnectReason disconnectReason)
            {
                IsReady = false;
                LastDisconnectReason = disconnectReason;
                Disconnected?.Invoke(disconnectReason);
            }

            /// <summary>
            /// Records the request, then returns a promise that is already complete, so OnCompleted
            /// callbacks run at once.
            /// </summary>
            public IPromise<PromiseResultWithResponse> SendRequestAsPromise(object request, CancellationToken? cancellationToken = null)
            {
                SentRequests.Add(request);
                return RefuseAuthentication
                    ? Promise.WithResult(new PromiseResultWithResponse(false, null, new Error("REFUSED")))
                    : Promise.WithResult(new PromiseResultWithResponse(true, new AuthResponse(), null));
            }

            /// <summary>
            /// Members the tests never use throw NotSupportedException, so any unexpected use fails
            /// the test.
            /// </summary>
            public IDisposable RegisterCallback<TEvent>(Action<TEvent, string> handler) => throw new NotSupportedException();
            public void UnregisterCallback<TEvent>(Action<TEvent, string> handler) => throw new NotSupportedException();
            public IServerRequest SendRequest(object request) => throw new NotSupportedException();
            public void Dispose() { }

            public event Action Connected;
            public event Action<DisconnectReason> Disconnected;
            /// <summary>
            /// IsReadyChanged never fires, because add and remove do nothing.
            /// </summary>
            public event Action IsReadyChanged { add { } remove { } }
            public IEvent<IIsReadyChangedListener> IsReadyChangedEvent => null;
        }
    }
}
