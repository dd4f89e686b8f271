using System;
using System.Collections.Generic;
using Core.Framework.Extension.Extensions;
using Mobile.CrossDomain.Messages;
using Mobile.CrossDomain.Threading;

namespace Mobile.CrossDomain.Dispatchers
{
    /// <summary>
    /// Runs the handler at once on the calling thread; nothing is queued.
    /// </summary>
    public class DirectInvokingStrategy : IInvokingStrategy
    {
        private Action<Message> _messageHandler;

        public event EventHandler<ExceptionEventArgs> ExecutionError;

        public void Init(Action<Message> messageHandler)
        {
            _messageHandler = messageHandler;
        }

        /// <summary>
        /// A failing handler is reported through ExecutionError instead of reaching the caller.
        /// </summary>
        public void Invoke(Message message)
        {
            try
            {
                _messageHandler(message);
            }
            catch (Exception exception)
            {
                ExecutionError.Raise(this, new ExceptionEventArgs(exception));
            }
        }

        public void ForceStop()
        {
        }

        public IEnumerable<Message> DequeueAll()
        {
            yield break;
        }

        public void Dispose()
        {
        }
    }
}
