/*
 * Merges several Changed events into one. When any source fires, the optional callback runs first
 * and then this object's own Changed event is raised. The constructor snapshots the sources into
 * an array and rejects a null sequence or any null element before subscribing. Dispose
 * unsubscribes from that same snapshot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core.Framework.Extension.Extensions;

namespace Common.ViewModels.ChangesTracking
{
    public class WhenAnyChangedEventSource : IWhenAnyChangedEventSource
    {
        private readonly IEnumerable<IChangedEventSource> _eventSources;
        private readonly Action _onAnyChanged;

        public WhenAnyChangedEventSource(IEnumerable<IChangedEventSource> eventSources, Action onAnyChanged = null)
        {
            // ToArray enumerates the input once, so later changes to the caller's sequence cannot
            // alter which sources get subscribed and later unsubscribed.
            IChangedEventSource[] tmpEventSources = eventSources != null ? eventSources.ToArray() : null;

            if (tmpEventSources == null)
                throw new ArgumentNullException("eventSources");

            _eventSources = tmpEventSources;

            // Validation happens before any subscription, so a bad argument leaves no handlers
            // attached to the valid sources.
            if (_eventSources.Any(es => es == null))
                throw new ArgumentException("One of the passed event sources is null", "eventSources");

            // hook up all the events
            foreach (IChangedEventSource eventSource in _eventSources)
            {
                eventSource.Changed += RaiseChanged;
            }

            _onAnyChanged = onAnyChanged;
        }

        public event Action Changed;

        private void RaiseChanged()
        {
            // The callback runs before Changed subscribers are notified, so they see whatever
            // state it updates.
            if (_onAnyChanged != null)
                _onAnyChanged();
            Changed.Raise();
        }

        public void Dispose()
        {
            // unhook all the events
            foreach (IChangedEventSource eventSource in _eventSources)
            {
                eventSource.Changed -= RaiseChanged;
            }
        }
    }
}
