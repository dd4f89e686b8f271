/*
 * Resting state that records why the connection ended. Entering it stops the timeout timer and
 * closes the trading connection with that reason. Authenticate starts a new attempt, and
 * Disconnect does nothing here.
 */
namespace Common.Infrastructure.Connection.Managers.ServerStateMachine.States
{
	using Common.Domain.Connection;
	using Core.Framework.Extension.Application.Instrumentation.Log;

	public class DisconnectedState : ServerConnectionStateBase, IDisconnectedState
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DisconnectedState));

		public DisconnectedState(DisconnectReason disconnectReason)
		{
			_logger.Info($"{nameof(DisconnectedState)} constructor, disconnectReason: {disconnectReason}");
			DisconnectReason = disconnectReason;
		}

		public override ConnectionState ConnectionState => ConnectionState.Disconnected;

		public override string Name => nameof(DisconnectedState);

		/// <summary>
		/// Read by the state machine when it reports Disconnected, so subscribers receive this
		/// reason.
		/// </summary>
		public DisconnectReason DisconnectReason { get; }

		public override void EnterState()
		{
			Context.TimeoutTimer.Stop();
			_logger.Info("{0}: Connecting timeout timer has been stopped.", Name);
			Context.Disconnect(DisconnectReason);
		}

		public override void Authenticate()
		{
			Transition.MoveToTradingConnectionAuthenticatingState();
		}
	}
}
