/*
 * Singleton factory that builds EventWithThrottling instances from its injected timer factory,
 * giving each event its own main-thread timer.
 */
using System;

using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Timers;

namespace Common.Domain.Timers
{
    [Export(InstanceKind.Single, typeof(IEventWithThrottlingFactory))]
    public class EventWithThrottlingFactory : IEventWithThrottlingFactory
    {
        private readonly IActiveStateMainThreadTimerFactory _activeStateMainThreadTimerFactory;

        public EventWithThrottlingFactory(IActiveStateMainThreadTimerFactory activeStateMainThreadTimerFactory)
        {
            _activeStateMainThreadTimerFactory = activeStateMainThreadTimerFactory;
        }

        public IEventWithThrottling Create(TimeSpan throttlingInterval, bool raiseFirstTimeImmediately,
            TimerPriority priority)
        {
            // The constructor takes priority before raiseFirstTimeImmediately, the reverse of this
            // method's order; both values pass through unchanged.
            return new EventWithThrottling(throttlingInterval, priority, raiseFirstTimeImmediately,
                _activeStateMainThreadTimerFactory);
        }
    }
}
