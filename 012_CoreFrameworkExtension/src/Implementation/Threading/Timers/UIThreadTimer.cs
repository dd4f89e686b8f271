using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers;

namespace Core.Framework.Extension.Implementation.Threading.Timers
{
	/// <summary>
	/// A DispatcherTimer on the UI thread dispatcher, in the
	/// WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks mode.
	/// </summary>
	public class UIThreadTimer : DispatcherTimer, IUIThreadTimer
	{
		public UIThreadTimer(
			IUIThreadDispatcher uiThreadDispatcher,
			ITimerSessionFactory timerSessionFactory,
			ISystemTimersFactory systemTimersFactory)
			: base(uiThreadDispatcher, timerSessionFactory, systemTimersFactory, ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks)
		{
		}
	}
}
