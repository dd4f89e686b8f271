/*
 * Describes the server connection: its endpoint, current ConnectionState, readiness and
 * credentials. It also raises events for authentication success, authentication failure,
 * disconnection, and an authentication timeout that calls for reconnecting.
 */
using Common.Domain.Application;
using Common.Domain.Application.Ready;
using Core.Framework.Extension.Connection;
using System;

namespace Common.Domain.Connection
{
    public interface IServerConnectionStatusProvider : IReadyStatusProviderExtended, ICurrentFrontendCredentialsProvider
	{
		ConnectionEndPoint EndPoint { get; }

		ConnectionState State { get; }

		event Action<AuthenticatedArgs> Authenticated;

		event Action<DisconnectReason> Disconnected;

		event Action<ConnectionFailedResult> AuthenticateFailed;

		/// <summary>
		/// Unlike the other events this one has no arguments, so handlers take any context from
		/// State or EndPoint.
		/// </summary>
		event Action AuthenticationTimeoutNeedReconnection;
	}
}
