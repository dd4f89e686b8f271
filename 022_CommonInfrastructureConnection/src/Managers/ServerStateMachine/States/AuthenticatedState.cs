/*
 * Active state once the trading connection has authenticated. On entry it stops the authentication
 * timer and resets the proxy provider. It then listens for a drop of any connection, which moves
 * the machine to Disconnected with the drop's reason.
 */
namespace Common.Infrastructure.Connection.Managers.ServerStateMachine.States
{
	using Common.Domain.Connection;
	using Common.Infrastructure.Connection.Connections.Server;
	using Core.Connection.Protobuf.Server.Common;
	using Core.Framework.Extension.Extensions;
	using Core.Framework.Extension.Threading.Timers;
	
	public class AuthenticatedState : ServerConnectionStateBase
	{
		private readonly ITradingConnectionProxyProvider _connectionProxyProvider;

		public AuthenticatedState(ITradingConnectionProxyProvider connectionProxyProvider)
		{
			_connectionProxyProvider = connectionProxyProvider;
		}

		public override ConnectionState ConnectionState => ConnectionState.Authenticated;

		public override string Name => nameof(AuthenticatedState);

		public override void Disconnect(DisconnectReason reason)
		{
			// The logout is sent before the move, because entering DisconnectedState then closes
			// the trading connection.
			Context.TradingConnection.SendRequestWithoutSubscription(new ProtoTraderLogoutReq());
			Transition.MoveToDisconnectedState(reason);
		}

		public override void Authenticate()
		{
			// A second Authenticate logs the current trader out and goes through Reconnecting.
			// That state disconnects and authenticates again with the context's current user,
			// which the caller has already replaced.
			Context.TradingConnection.SendRequestWithoutSubscription(new ProtoTraderLogoutReq());
			Transition.MoveToReconnectingState();
		}

		public override void EnterState()
		{
			Context.TimeoutTimer.Stop();
			Context.AnyConnectionDisconnected += OnAnyConnectionDisconnected;
			_connectionProxyProvider.Reset();
		}

		public override void ExitState()
		{
			Context.AnyConnectionDisconnected -= OnAnyConnectionDisconnected;
		}

		private void OnAnyConnectionDisconnected(DisconnectReason disconnectReason)
		{
			Transition.MoveToDisconnectedState(disconnectReason);
		}
	}
}
