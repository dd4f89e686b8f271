/*
 * Serves as the single IUIThreadTimerFactory. It holds the UI thread dispatcher, the session
 * factory and the system timer factory, and passes all three to each new UIThreadTimer.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
	/// <summary>
	/// Every call makes a new timer, owned by the caller, who disposes it.
	/// </summary>
	[Export(InstanceKind.Single, typeof(IUIThreadTimerFactory))]
	public class UIThreadTimerFactory : IUIThreadTimerFactory
	{
		private readonly IUIThreadDispatcher _uiThreadDispatcher;
		private readonly ITimerSessionFactory _timerSessionFactory;
		private readonly ISystemTimersFactory _systemTimersFactory;

		public UIThreadTimerFactory(
			IUIThreadDispatcher uiThreadDispatcher,
			ITimerSessionFactory timerSessionFactory,
			ISystemTimersFactory systemTimersFactory)
		{
			_uiThreadDispatcher = uiThreadDispatcher;
			_timerSessionFactory = timerSessionFactory;
			_systemTimersFactory = systemTimersFactory;
		}

		public IUIThreadTimer Create()
		{
			// Returned exactly as constructed. No property is set here, unlike the power-consuming
			// factory's Create.
			return new UIThreadTimer(_uiThreadDispatcher, _timerSessionFactory, _systemTimersFactory);
		}
	}
}
