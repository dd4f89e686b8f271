/*
 * Gives one command a one-second window to confirm its protection and reports the outcome once
 * through ProtectionApplied. Execute starts the timer. A confirmation through ApplyProtection, or
 * the timer tick (which passes false), stops the timer and raises the event, but only if the timer
 * reports it is started. Dispose detaches the tick handler and releases the timer.
 */
using System;
using Common.Domain.Trading.Positions;
using Core.Container.Attributes;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Infrastructure.Server.Repositories.Positions
{
    /// <summary>
    /// Waits up to TimeoutSeconds (1 s) for protection confirmation. Without it, the timer reports
    /// failure. PerDependency: each command gets its own instance.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IAlgoPositionProtectionWrapper))]
    public class AlgoPositionProtectionWrapper : IAlgoPositionProtectionWrapper
    {
        private const int TimeoutSeconds = 1;

        private readonly string _cmdId;
        private readonly IPowerConsumingMainThreadTimer _timer;

        public AlgoPositionProtectionWrapper(string cmdId, IPosition position,
            IPowerConsumingMainThreadTimerFactory powerConsumingMainThreadTimerFactory)
        {
            Position = position;
            _cmdId = cmdId;
            _timer = powerConsumingMainThreadTimerFactory.Create(TimeoutTimerTick, TimeSpan.FromSeconds(TimeoutSeconds));
        }

        public IPosition Position { get; }

        public void Execute()
        {
            _timer.Start();
        }

        public void ApplyProtection(bool isSuccess)
        {
            // Returns early unless the timer reports it is running, so the outcome is raised only
            // while the window is open.
            if (_timer == null || !_timer.IsStarted) return;

            _timer.Stop();

            ProtectionApplied.Raise(_cmdId, isSuccess);
        }

        public event Action<string, bool> ProtectionApplied;

        private void TimeoutTimerTick()
        {
            ApplyProtection(false);
        }

        public void Dispose()
        {
            // Detaches the handler handed to the factory in the constructor, so the timer stops
            // calling back into this wrapper before it is disposed.
            _timer.Tick -= TimeoutTimerTick;
            _timer.Dispose();
        }
    }
}
