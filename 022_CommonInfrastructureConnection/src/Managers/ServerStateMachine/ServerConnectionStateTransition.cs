/*
 * Builds the next state object for each move and hands it to MovedToState. It keeps no current
 * state itself, so the subscriber exits, initializes and enters the states. Only the
 * authenticating state comes from the container factory; the others are constructed directly.
 */
namespace Common.Infrastructure.Connection.Managers.ServerStateMachine
{
	using System;
	using Common.Domain.Connection;
	using Common.Infrastructure.Connection.Connections.Server;
	using Common.Infrastructure.Connection.Managers.ServerStateMachine.States;
	using Core.Container;
	using Core.Framework.Extension.Extensions;

	public class ServerConnectionStateTransition : IServerConnectionStateTransition
	{
		private readonly IFactory<ITradingConnectionAuthenticatingState> _tradingConnectionAuthenticatingStateFactory;
		/// <summary>
		/// Lazy, so the proxy provider is resolved on the first move to the authenticated state and
		/// the same value is reused for every later one.
		/// </summary>
		private readonly Lazy<ITradingConnectionProxyProvider> _tradingConnectionProxyProvider;

		public ServerConnectionStateTransition(
			Lazy<ITradingConnectionProxyProvider> tradingConnectionProxyProvider,
			IFactory<ITradingConnectionAuthenticatingState> tradingConnectionAuthenticatingStateFactory)
		{
			_tradingConnectionProxyProvider = tradingConnectionProxyProvider;
			_tradingConnectionAuthenticatingStateFactory = tradingConnectionAuthenticatingStateFactory;
		}

		public event Action<IServerConnectionState> MovedToState;
		
		public void MoveToDisconnectedState(DisconnectReason disconnectReason)
		{
			MoveTo(new DisconnectedState(disconnectReason));
		}

		public void MoveToReconnectingState()
		{
			MoveTo(new ReconnectingState());
		}

		public void MoveToAuthenticatedState()
		{
			MoveTo(new AuthenticatedState(_tradingConnectionProxyProvider.Value));
		}

		public void MoveToTradingConnectionAuthenticatingState()
		{
			// The state is exported as PerDependency, so each move gets a fresh instance.
			// Its EnterState still re-creates the per-attempt fields.
			MoveTo(_tradingConnectionAuthenticatingStateFactory.Create());
		}

		/// <summary>
		/// Virtual so a subclass can route trading authentication elsewhere; here it goes straight
		/// to the authenticated state.
		/// </summary>
		public virtual void MoveToTradingConnectionAuthenticatedState()
		{
			MoveToAuthenticatedState();
		}

		protected void MoveTo(IServerConnectionState nextState)
		{
			MovedToState.Raise(nextState);
		}
	}
}
