/*
 * Adapts an Action<T> delegate to the listener interface, so a lambda can subscribe to a
 * SimpleEvent<T>; OnEvent calls the delegate with the value.
 */
using System;

namespace Common.Domain.Application.Events.Simple
{
    public class SimpleEventListener<T> : ISimpleEventListener<T>
    {
        private readonly Action<T> _eventHandler;

        public SimpleEventListener(Action<T> eventHandler)
        {
            _eventHandler = eventHandler;
        }

        public void OnEvent(T value)
        {
            _eventHandler(value);
        }
    }
}
