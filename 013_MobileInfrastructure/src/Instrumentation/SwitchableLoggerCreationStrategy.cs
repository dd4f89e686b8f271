/*
 * Hands out loggers before the real logging strategy exists and redirects them once it does. Until
 * Switch is called, each logger is a relay bound to the current strategy, which starts as the
 * dummy one, and is tracked weakly so unused relays can still be collected. Switch installs the
 * new strategy, retargets every relay still alive and drops the list; after that, loggers come
 * straight from the new strategy.
 */
using System.Collections.Generic;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Weak;

namespace Mobile.Infrastructure.Instrumentation
{
    public class SwitchableLoggerCreationStrategy : ISwitchableLoggerCreationStrategy
    {
        private readonly List<WeakReference<RelayLogger>> _relayLoggers;
        private readonly object _lock = new object();

        /// <summary>
        /// Volatile so the unlocked fast path sees the flag and strategy written by Switch on
        /// another thread.
        /// </summary>
        private volatile ILoggerCreationStrategy _currentLoggerCreationStrategy;
        private volatile bool _wasInitialized;

        public SwitchableLoggerCreationStrategy(IMobileDummyLoggerStrategyFactory dummyLoggerStrategyFactory)
        {
            _relayLoggers = new List<WeakReference<RelayLogger>>();
            _currentLoggerCreationStrategy = dummyLoggerStrategyFactory.Create();
        }

        public ILogger GetLoggerWithName(string name)
        {
            if (_wasInitialized)
            {
                return _currentLoggerCreationStrategy.GetLoggerWithName(name);
            }

            // A relay added before Switch takes its snapshot is retargeted there; one added after
            // it already reads the new strategy, which Switch writes before taking the lock.
            lock (_lock)
            {
                var logger = new RelayLogger(name);
                logger.SwitchTo(_currentLoggerCreationStrategy);
                _relayLoggers.Add(new WeakReference<RelayLogger>(logger));
                return logger;
            }
        }

        public void Switch(ILoggerCreationStrategy loggerCreationStrategy)
        {
            // The strategy is written before the flag, so a caller that sees the flag set also
            // sees the new strategy.
            _currentLoggerCreationStrategy = loggerCreationStrategy;
            _wasInitialized = true;

            WeakReference<RelayLogger>[] loggerInfos;
            lock (_lock)
            {
                // The list is snapshotted and cleared under the lock, then retargeted outside it,
                // so logger requests are not held up while relays are switched.
                loggerInfos = _relayLoggers.ToArray();
                _relayLoggers.Clear();
            }

            foreach (var loggerInfo in loggerInfos)
            {
                // Relays already collected have no target and are skipped.
                if (loggerInfo.TryGetTarget(out var relayLogger)) relayLogger.SwitchTo(_currentLoggerCreationStrategy);
            }
        }
    }
}
