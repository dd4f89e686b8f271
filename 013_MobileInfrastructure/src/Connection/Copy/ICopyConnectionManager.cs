/*
 * Manages the copy connection. It reports the connection state and raises an event when the
 * connection is lost. It logs in with auth and reconnect tokens, returning a non-null promise, and
 * can disconnect.
 */
using System;
using Common.Domain.CId;
using Common.Domain.CId.Authentication;
using Common.Domain.Promises;
using JetBrains.Annotations;

namespace Mobile.Infrastructure.Connection.Copy
{
	public interface ICopyConnectionManager
    {
        event Action ConnectionLost;

		CIdMainConnectionState ConnectionState { get; }

		[NotNull]
		IPromise<CIdTokenAuthenticationResult> LoginWithToken([NotNull] string authToken, [NotNull] string reconnectToken);

	    void Disconnect();
    }
}
