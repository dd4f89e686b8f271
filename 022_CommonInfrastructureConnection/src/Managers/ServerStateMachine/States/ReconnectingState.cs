/*
 * Passing state for re-authenticating. Its EnterState stops the timer and closes the trading
 * connection as a client request. It then moves straight to the authenticating state, so the
 * machine never rests here.
 */
namespace Common.Infrastructure.Connection.Managers.ServerStateMachine.States
{
	using Common.Domain.Connection;
	using Core.Framework.Extension.Application.Instrumentation.Log;

	public class ReconnectingState : ServerConnectionStateBase
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(ReconnectingState));

		public override ConnectionState ConnectionState => ConnectionState.Disconnected;

		public override string Name => nameof(ReconnectingState);

		public override void EnterState()
		{
			Context.TimeoutTimer.Stop();
			_logger.Info("{0}: Connecting timeout timer has been stopped.", Name);
			Context.Disconnect(DisconnectReason.PublicClientRequest);
			Transition.MoveToTradingConnectionAuthenticatingState();
		}
	}
}
