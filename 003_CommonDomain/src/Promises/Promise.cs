/*
 * Single-assignment result holder with completion and cancellation events, meant to be used from
 * the thread that created it. A promise starts pending, or already completed when built with a
 * result, or already cancelled when its token is cancelled at construction. RaiseCompleted stores
 * the result and notifies Completed listeners, while cancelling the token notifies Cancelled
 * listeners. In both cases the token registration is disposed and the listener lists are cleared,
 * and later subscriptions are answered from the stored state instead of being queued. Completion
 * and cancellation exclude each other, and whichever comes first wins.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;

namespace Common.Domain.Promises
{
    public static class Promise
    {
        /// <summary>
        /// The returned promise is already completed, so a Completed handler added to it runs at
        /// once.
        /// </summary>
        public static Promise<TResult> WithResult<TResult>(TResult result) where TResult:PromiseResult
        {
            return new Promise<TResult>(result);
        }
    }

    public class Promise<TResult> : IPromise<TResult> where TResult : PromiseResult
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("Promise");
        /// <summary>
        /// Thread that constructed the promise; RaiseCompleted and the cancellation callback
        /// compare the current thread against it.
        /// </summary>
        private readonly int _ownThreadId;

        /// <summary>
        /// Left at its default when no registration was made; Cleanup treats that default as
        /// nothing to dispose.
        /// </summary>
        private CancellationTokenRegistration _cancellationTokenRegistration;
        protected CancellationToken CancellationToken;

        /// <summary>
        /// A promise that is never cancelled.
        /// </summary>
        public Promise() : this(CancellationToken.None)
        {
        }

        public Promise(IPublicCancellationToken cancellationToken) : this(cancellationToken.SystemThreadingToken)
        {
        }

        private readonly List<Action> _cancelledEventListeners = new List<Action>();
        private readonly List<Action<TResult>> _completedEventListeners = new List<Action<TResult>>();

        public Promise(CancellationToken cancellationToken)
        {
            _ownThreadId = GetCurrentThreadId();
            CancellationToken = cancellationToken;
            if (!CancellationToken.IsCancellationRequested)
            {
                // If the token is cancelled between the check and Register, Register runs
                // OnCancelledPrivate immediately. Otherwise the callback runs on the thread that
                // cancels the token, and VerifyTheSameThread logs when that thread differs from
                // the owner.
                _cancellationTokenRegistration = CancellationToken.Register(OnCancelledPrivate);
            }
            else
            {
                // Cancelled from the start: Completed subscriptions are dropped and Cancelled
                // subscriptions fire at once.
                IsCancelled = true;
            }
        }

        public Promise(TResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException(nameof(result));
            }

            Result = result;
            CancellationToken = CancellationToken.None;
        }

        public event Action<TResult> Completed
        {
            add
            {
                // Handlers added after cancellation are dropped and never run.
                if (IsCancelled)
                {
                    return;
                }

                // A pending promise queues the handler. A completed one runs it immediately with
                // the stored result, unless the token has been cancelled since, in which case the
                // handler is skipped.
                if (Result == null)
                {
                    _completedEventListeners.Add(value);
                }
                else
                {
                    if (!CancellationToken.IsCancellationRequested)
                    {
                        value(Result);
                    }
                }
            }
            remove
            {
                if (IsCompleted || IsCancelled)
                {
                    return;
                }

                _completedEventListeners.Remove(value);
            }
        }

        public event Action Cancelled
        {
            add
            {
                // A completed promise can no longer be cancelled, so the handler is dropped; a
                // cancelled one runs it at once.
                if (IsCompleted)
                {
                    return;
                }

                if (IsCancelled)
                {
                    value();
                }
                else
                {
                    _cancelledEventListeners.Add(value);
                }
            }
            remove
            {
                if (IsCompleted || IsCancelled)
                {
                    return;
                }

                _cancelledEventListeners.Remove(value);
            }
        }

        protected bool IsCancelled { get; private set; }
        protected TResult Result { get; private set; }

        public bool IsCompleted
        {
            // Completion is signalled only by a non-null Result, which is why RaiseCompleted and
            // the result constructor reject null.
            get { return Result != null; }
        }

        private void OnCancelledPrivate()
        {
            VerifyTheSameThread();
            // A late cancellation after completion, or a repeated callback, changes nothing.
            if (IsCompleted || IsCancelled)
            {
                return;
            }

            IsCancelled = true;
            Cleanup();
            if (_cancelledEventListeners.Count > 0)
            {
                // Iterates a snapshot so the list can change while handlers run.
                foreach (var cancellationSubscriber in _cancelledEventListeners.ToArray())
                {
                    cancellationSubscriber.Raise();
                }
            }
            ClearEventListeners();
            OnCancelled();
        }

        protected virtual void OnCancelled()
        {
        }

        private void ClearEventListeners()
        {
            _completedEventListeners.Clear();
            // Setting Capacity to zero releases the backing arrays, so a finished promise no
            // longer holds its handlers or whatever they capture.
            _completedEventListeners.Capacity = 0;

            _cancelledEventListeners.Clear();
            _cancelledEventListeners.Capacity = 0;
        }

        private static int GetCurrentThreadId()
        {
            return Thread.CurrentThread.ManagedThreadId;
        }

        public void RaiseCompleted(TResult result)
        {
            if (result == null)
            {
                throw new ArgumentNullException("result");
            }

            // A thread mismatch is only logged, and completion still proceeds.
            VerifyTheSameThread();
            // Completing a cancelled promise is ignored without error, unlike completing twice,
            // which throws.
            if (IsCancelled)
            {
                return;
            }

            VerifyIsNotCompletedYet(result);

            // Result is set before the handlers run, so a handler that subscribes to Completed
            // again is invoked immediately instead of being queued.
            Result = result;
            Cleanup();
            if (_completedEventListeners.Count > 0)
            {
                foreach (var completedSubscriber in _completedEventListeners.ToArray())
                {
                    completedSubscriber(result);
                }
            }

            ClearEventListeners();
        }

        [DebuggerStepThrough]
        private void VerifyTheSameThread()
        {
            var currentThreadId = GetCurrentThreadId();
            if (_ownThreadId != currentThreadId)
            {
                // The exception is not thrown; it is only attached to the error log entry, next to
                // the logged stack trace.
                var mess = $"Promise cannot be completed from a different thread. OwnerId: #{_ownThreadId}, CurrentId: {currentThreadId}";
                var exception = new InvalidOperationException(mess);
                _logger.Info("Resolved in: " + Environment.StackTrace);
                _logger.Error(exception, mess);
            }
        }

        [DebuggerStepThrough]
        private void VerifyIsNotCompletedYet(TResult result)
        {
            if (Result != null)
            {
                var message = $"Promise cannot be completed twice. \nAction type: {GetType()}\nPrevious result: {Result}\nNewResult: {result}";
                throw new InvalidOperationException(message);
            }
        }

        protected virtual void Cleanup()
        {
            // Either no registration was made or it was already disposed, so Cleanup may run more
            // than once.
            if (_cancellationTokenRegistration == default(CancellationTokenRegistration))
            {
                return;
            }

            _cancellationTokenRegistration.Dispose();
            _cancellationTokenRegistration = default(CancellationTokenRegistration);
        }
    }
}
