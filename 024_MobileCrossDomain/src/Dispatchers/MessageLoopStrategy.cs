using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Core.Framework.Extension.Extensions;
using Mobile.CrossDomain.Extensions;
using Mobile.CrossDomain.Messages;
using Mobile.CrossDomain.Threading;

namespace Mobile.CrossDomain.Dispatchers
{
    /// <summary>
    /// Handles queued messages one at a time, in order, on a loop thread of its own. A skippable
    /// event is dropped while a like one waits behind it, and nothing is handled after a
    /// stop-handling message.
    /// </summary>
    public class MessageLoopStrategy : IInvokingStrategy
    {
        private readonly ConcurrentQueue<Message> _queue = new ConcurrentQueue<Message>();
        /// <summary>
        /// Released once per queued message and once to wake the loop for stopping; the loop
        /// tolerates a release whose message was taken by DequeueAll.
        /// </summary>
        private readonly SemaphoreSlim _queued = new SemaphoreSlim(0);
        private readonly SkipMessageStrategy _skipMessageStrategy = new SkipMessageStrategy(new SmallLocalTimeService());
        private Action<Message> _messageHandler;
        private volatile bool _isStopped;

        public event EventHandler<ExceptionEventArgs> ExecutionError;

        /// <summary>
        /// Starts the loop thread, a background one so that it never keeps the process alive.
        /// </summary>
        public void Init(Action<Message> messageHandler)
        {
            _messageHandler = messageHandler;
            new Thread(Loop) { IsBackground = true, Name = nameof(MessageLoopStrategy) }.Start();
        }

        public void Invoke(Message message)
        {
            if (_isStopped)
            {
                return;
            }

            _queue.Enqueue(message);
            _queued.Release();
        }

        /// <summary>
        /// The message being handled runs to its end; the queued ones are never handled.
        /// </summary>
        public void ForceStop()
        {
            Stop();
        }

        public IEnumerable<Message> DequeueAll()
        {
            while (_queue.TryDequeue(out var message))
            {
                yield return message;
            }
        }

        private void Loop()
        {
            while (!_isStopped)
            {
                _queued.Wait();
                if (_isStopped || !_queue.TryDequeue(out var message))
                {
                    continue;
                }

                if (_skipMessageStrategy.IsObsolete(message, _queue))
                {
                    continue;
                }

                try
                {
                    _messageHandler(message);
                    _skipMessageStrategy.OnMessageHandled(message);
                }
                catch (Exception exception)
                {
                    ExecutionError.Raise(this, new ExceptionEventArgs(exception));
                }

                if (message.IsStopHandlingMessage())
                {
                    Stop();
                }
            }
        }

        private void Stop()
        {
            _isStopped = true;
            _queued.Release();
        }

        public void Dispose()
        {
            Stop();
        }
    }
}
