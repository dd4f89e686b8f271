/*
 * Creates one MainThreadDelayedCall per request from the action and the delay interval, passing
 * along the IPowerConsumingMainThreadTimerFactory it received through its constructor. The factory
 * itself is exported as one shared instance.
 */
using System;
using Core.Container.Attributes;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Core.Framework.Extension.Threading.Timers
{
    [Export(InstanceKind.Single, typeof(IMainThreadDelayedCallFactory))]
    public class MainThreadDelayedCallFactory : IMainThreadDelayedCallFactory
    {
        private readonly IPowerConsumingMainThreadTimerFactory _powerConsumingMainThreadTimerFactory;

        public MainThreadDelayedCallFactory(IPowerConsumingMainThreadTimerFactory powerConsumingMainThreadTimerFactory)
        {
            _powerConsumingMainThreadTimerFactory = powerConsumingMainThreadTimerFactory;
        }


        public IMainThreadDelayedCall Create(Action action, TimeSpan delayInterval)
        {
            return new MainThreadDelayedCall(_powerConsumingMainThreadTimerFactory, action, delayInterval);
        }
    }
}
