/*
 * Adapts a parameterless Action delegate to the listener interface; OnEvent simply calls the
 * stored delegate.
 */
using System;

namespace Common.Domain.Application.Events.Simple
{
    public class SimpleEventListener : ISimpleEventListener
    {
        private readonly Action _eventHandler;

        public SimpleEventListener(Action eventHandler)
        {
            _eventHandler = eventHandler;
        }

        public void OnEvent()
        {
            _eventHandler();
        }
    }
}
