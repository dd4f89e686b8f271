/*
 * Signals a single stop to subscribers: Stop and Dispose raise Stopped once, later calls do
 * nothing, and a handler added after stopping runs at once instead of being stored.
 */
using System;
using System.Collections.Generic;

namespace Mobile.ViewModels.Services.Progress
{
    public class ProgressItem : IProgressItem, IDisposable
    {
        private readonly List<Action<IProgressItem>> _subscribers = new List<Action<IProgressItem>>();

        private bool _isStopped;

        public event Action<IProgressItem> Stopped
        {
            add
            {
                if (_isStopped)
                {
                    // Invoked synchronously on the subscribing thread and not kept, since no
                    // further stop will come.
                    value.Invoke(this);
                    return;
                }

                _subscribers.Add(value);
            }
            remove
            {
                _subscribers.Remove(value);
            }
        }

        public void Stop()
        {
            if (_isStopped)
                return;

            _isStopped = true;
            RaiseStopped();
            _subscribers.Clear();
        }

        public void Dispose()
        {
            Stop();
        }

        private void RaiseStopped()
        {
            // Iterates over a copy, so handlers can unsubscribe while the event is being raised.
            foreach (var subscriber in _subscribers.ToArray())
                subscriber.Invoke(this);
        }
    }
}
