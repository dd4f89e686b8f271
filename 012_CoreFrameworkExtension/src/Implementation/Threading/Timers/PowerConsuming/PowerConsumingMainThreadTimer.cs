using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Core.Framework.Extension.Implementation.Threading.Timers.PowerConsuming
{
	/// <summary>
	/// A DispatcherTimer on the main thread dispatcher. It starts in the
	/// WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks mode; ScheduleMode can be changed
	/// afterwards.
	/// </summary>
	public class PowerConsumingMainThreadTimer : DispatcherTimer, IPowerConsumingMainThreadTimer
	{
		public PowerConsumingMainThreadTimer(
			IMainThreadDispatcher mainThreadDispatcher,
			ITimerSessionFactory timerSessionFactory,
			ISystemTimersFactory systemTimersFactory)
			: base(mainThreadDispatcher, timerSessionFactory, systemTimersFactory, ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks)
		{
		}
	}
}
