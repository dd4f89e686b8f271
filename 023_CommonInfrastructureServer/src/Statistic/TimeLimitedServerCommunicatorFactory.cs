/*
 * Creates a new throttled communicator on each call, giving it the injected main-thread timer
 * factory along with the caller's server communicator and interval. It is exported per dependency
 * rather than as a single instance.
 */
using Common.Domain.Connection;
using Common.Domain.Timers;
using Core.Container.Attributes;

namespace Common.Infrastructure.Server.Statistic
{
	[Export(InstanceKind.PerDependency, typeof(ITimeLimitedServerCommunicatorFactory))]
	public class TimeLimitedServerCommunicatorFactory : ITimeLimitedServerCommunicatorFactory
	{
		private readonly IActiveStateMainThreadTimerFactory _powerConsumingMainThreadTimerFactory;

		public TimeLimitedServerCommunicatorFactory(IActiveStateMainThreadTimerFactory powerConsumingMainThreadTimerFactory)
		{
			_powerConsumingMainThreadTimerFactory = powerConsumingMainThreadTimerFactory;
		}

		/// <summary>
		/// Each call returns a separate instance with its own queue and timer, so callers never
		/// share batches.
		/// </summary>
		public ITimeLimitedServerCommunicator Create(IServerCommunicator serverCommunicator, int minimumIntervalBetweenReqInSeconds)
		{
			return new TimeLimitedServerCommunicator(_powerConsumingMainThreadTimerFactory, serverCommunicator,
				minimumIntervalBetweenReqInSeconds);
		}
	}
}
