/*
 * A settable value that notifies subscribers when it actually changes. Setting an equal value does
 * nothing. Otherwise the before and after hooks run around the assignment. Then the plain Action
 * handlers are called, followed by the listeners of the thread-bound event.
 */
using System;
using System.Collections.Generic;
using Common.Domain.Application.Events;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;

namespace Common.Domain.ValueSources
{
    public class VariableValueSource<TValue> : IVariableValueSource<TValue>
    {
        private readonly Event<IInvalidatedEventListener> _invalidatedEvent;
        /// <summary>
        /// Handlers added through the Invalidated event; they are kept apart from _invalidatedEvent
        /// and are called before its listeners.
        /// </summary>
        private readonly List<Action> _invalidatedListeners = new List<Action>();
        private TValue _value;

        public VariableValueSource(TValue initialValue = default(TValue), ThreadKind threadKind = ThreadKind.Main)
        {
            _value = initialValue;
            _invalidatedEvent = new Event<IInvalidatedEventListener>(threadKind);
        }

        public event Action Invalidated
        {
            add { _invalidatedListeners.Add(value); }
            remove { _invalidatedListeners.Remove(value); }
        }

        public TValue Value
        {
            get { return _value; }
            private set
            {
                // The static object.Equals handles null on either side, so setting null over null
                // raises nothing.
                if (Equals(_value, value))
                {
                    return;
                }

                OnBeforeValueChange();

                _value = value;

                OnAfterValueChange();

                RaiseInvalidated();
            }
        }

        public IEvent<IInvalidatedEventListener> InvalidatedEvent
        {
            get { return _invalidatedEvent; }
        }

        public void SetValue(TValue value)
        {
            Value = value;
        }

        protected virtual void RaiseInvalidated()
        {
            // ToArray copies the handlers first, so a handler that unsubscribes during the call
            // does not disturb the loop.
            _invalidatedListeners.ToArray().ForEach(listener => listener());

            _invalidatedEvent.ForEachListener(l => l.OnInvalidated());
        }

        protected virtual void OnBeforeValueChange() {}

        protected virtual void OnAfterValueChange() {}
    }
}
