/*
 * Disposable invoker set up by Init with a message handler; it takes messages through Invoke,
 * reports errors through ExecutionError, and can be force stopped or drained with DequeueAll.
 */
using System;
using System.Collections.Generic;
using Mobile.CrossDomain.Messages;

namespace Mobile.CrossDomain.Threading
{
    public interface IInvokingStrategy:IDisposable
    {
        event EventHandler<ExceptionEventArgs> ExecutionError;
        void Init (Action<Message> messageHandler);
        
        void Invoke (Message message);
        void ForceStop();
        IEnumerable<Message> DequeueAll();
    }
}
