using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Timers.PowerConsuming;

namespace Common.Infrastructure.Server.Quotes
{
    /// <summary>
    /// Gathers subscribe and unsubscribe calls and raises them as one Tick on the main thread, at
    /// most one interval after the first pending change. A subscribe and an unsubscribe of the same
    /// item within one interval cancel each other.
    /// </summary>
    public class SubscriptionAggregator<T> : ISubscriptionAggregator<T>
    {
        private readonly object _sync = new object();
        private readonly HashSet<T> _toSubscribe = new HashSet<T>();
        private readonly HashSet<T> _toUnsubscribe = new HashSet<T>();
        private readonly IPowerConsumingMainThreadTimer _timer;

        public SubscriptionAggregator(TimeSpan interval, IPowerConsumingMainThreadTimerFactory timerFactory)
        {
            _timer = timerFactory.Create(OnTimerTick, interval);
        }

        public event Action<SubscriptionAggregatorEventAgrs<T>> Tick;

        public void SubscribeTo(params T[] itemsToSubscribe)
        {
            lock (_sync)
            {
                foreach (var item in itemsToSubscribe)
                {
                    if (!_toUnsubscribe.Remove(item))
                    {
                        _toSubscribe.Add(item);
                    }
                }
            }
            StartTimerIfNeeded();
        }

        public void UnsubscribeFrom(params T[] itemsToUnsubscribe)
        {
            lock (_sync)
            {
                foreach (var item in itemsToUnsubscribe)
                {
                    if (!_toSubscribe.Remove(item))
                    {
                        _toUnsubscribe.Add(item);
                    }
                }
            }
            StartTimerIfNeeded();
        }

        /// <summary>
        /// Drops the pending changes; nothing is raised for them.
        /// </summary>
        public void Clear()
        {
            lock (_sync)
            {
                _toSubscribe.Clear();
                _toUnsubscribe.Clear();
                _timer.Stop();
            }
        }

        private void StartTimerIfNeeded()
        {
            lock (_sync)
            {
                // A started timer is left alone, so a stream of changes cannot postpone the tick.
                if (_timer.IsStarted || _timer.IsDisposed || (_toSubscribe.Count == 0 && _toUnsubscribe.Count == 0))
                {
                    return;
                }
                _timer.Start();
            }
        }

        private void OnTimerTick()
        {
            SubscriptionAggregatorEventAgrs<T> args;
            lock (_sync)
            {
                _timer.Stop();
                if (_toSubscribe.Count == 0 && _toUnsubscribe.Count == 0)
                {
                    return;
                }
                args = new SubscriptionAggregatorEventAgrs<T>(_toSubscribe.ToArray(), _toUnsubscribe.ToArray());
                _toSubscribe.Clear();
                _toUnsubscribe.Clear();
            }
            Tick.Raise(args);
        }

        public void Dispose()
        {
            lock (_sync)
            {
                _toSubscribe.Clear();
                _toUnsubscribe.Clear();
            }
            _timer.Tick -= OnTimerTick;
            _timer.Dispose();
        }
    }
}
