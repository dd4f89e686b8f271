/*
 * Creates ActiveStateMainThreadTimer instances. Each one gets the same power-consuming timer
 * factory, application activity state and local time service held by this single exported factory.
 * Each call builds a new timer, which creates its own inner timer with the requested schedule
 * mode.
 */
using Common.Domain.Time;
using Common.Domain.Timers;
using Common.Infrastructure.Application;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Core.Container.Attributes;

namespace Common.Infrastructure.Timers
{
	[Export(InstanceKind.Single, typeof(IActiveStateMainThreadTimerFactory))]
	public class ActiveStateMainThreadTimerFactory : IActiveStateMainThreadTimerFactory
	{
		/// <summary>
		/// This shared activity state is the one every created timer subscribes to for Activated
		/// and Deactivated events.
		/// </summary>
		private readonly IActiveApplicationState _activeApplicationState;
		private readonly ILocalTimeService _localTimeService;
		private readonly IPowerConsumingMainThreadTimerFactory _powerConsumingMainThreadTimerFactory;

		public ActiveStateMainThreadTimerFactory(
			IPowerConsumingMainThreadTimerFactory powerConsumingMainThreadTimerFactory,  
			IActiveApplicationState activeApplicationState, 
			ILocalTimeService localTimeService)
		{
			_powerConsumingMainThreadTimerFactory = powerConsumingMainThreadTimerFactory;
			_activeApplicationState = activeApplicationState;
			_localTimeService = localTimeService;
		}

		/// <summary>
		/// Every timer here gets the same activity tracking; only the schedule mode varies,
		/// defaulting to WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks.
		/// </summary>
		public IActiveStateMainThreadTimer Create(
			ScheduleMode scheduleMode = ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks)
		{
			// The caller owns the returned timer and must dispose it to detach its handlers from
			// the shared activity state and release the inner timer.
			return new ActiveStateMainThreadTimer(_powerConsumingMainThreadTimerFactory, 
				_activeApplicationState, _localTimeService, scheduleMode);
		}
	}
}
