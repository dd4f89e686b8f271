/*
 * Base for every server connection state. It gives no-op enter, exit, authenticate and disconnect
 * handlers, so each state overrides only the calls it reacts to.
 */
namespace Common.Infrastructure.Connection.Managers.ServerStateMachine.States
{
	using Common.Domain.Connection;

	public abstract class ServerConnectionStateBase : IServerConnectionState
	{
		public abstract ConnectionState ConnectionState { get; }

		public abstract string Name { get; }

		public IServerConnectionStateTransition Transition { get; private set; }

		public IServerConnectionStateContext Context { get; private set; }

		/// <summary>
		/// The state machine calls this before EnterState, so Context and Transition are null until
		/// then.
		/// </summary>
		public void Initialize(IServerConnectionStateContext context, IServerConnectionStateTransition serverConnectionStateTransition)
		{
			Context = context;
			Transition = serverConnectionStateTransition;
		}

		public virtual void EnterState()
		{
		}

		public virtual void ExitState()
		{
		}

		public virtual void Authenticate()
		{
		}

		public virtual void Disconnect(DisconnectReason reason)
		{
		}
	}
}
