/*
 * Test-tool command that schedules an exception on the main thread a fixed delay after the tap: it
 * creates a timer, and the timer's first tick stops it and throws.
 */
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Implementation.Threading.Timers;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Navigation.Items.Commands.TestTools
{
    [Export(InstanceKind.PerDependency, typeof(ICrashTestWithTimeoutCommand))]
    public class CrashTestWithTimeoutCommand : MobileCommandBase, ICrashTestWithTimeoutCommand
    {
        /// <summary>
        /// Delay before the throw; with 20, the exception comes 20 seconds after the tap, turned
        /// into a time span by the Seconds extension.
        /// </summary>
        private const int CrashTestTimeoutSeconds = 20;
        private readonly IPowerConsumingMainThreadTimerFactory _powerConsumingMainThreadTimerFactory;

        public CrashTestWithTimeoutCommand(IPowerConsumingMainThreadTimerFactory powerConsumingMainThreadTimerFactory)
            : base(true)
        {
            _powerConsumingMainThreadTimerFactory = powerConsumingMainThreadTimerFactory;
        }

        protected override void ExecuteForMainThread()
        {
            // The timer fires once (stopped in its tick); it is not kept, so later taps each
            // schedule their own crash.
            IPowerConsumingMainThreadTimer dispatcherTimer = _powerConsumingMainThreadTimerFactory.Create(ScheduleMode.WaitForHandlerCompletionGuarantiesMinIntervalBetweenTicks);
            dispatcherTimer.Interval = CrashTestTimeoutSeconds.Seconds();
            dispatcherTimer.Tick += () =>
            {
                // Stopping has to come before the throw, because the throw leaves the handler and
                // any later line in it would never run; this keeps the timer from ticking again.
                dispatcherTimer.Stop();

                throw new System.Exception("Crash test with timeout");
            };
            dispatcherTimer.Start();
        }
    }
}
