/*
 * Runs work on the Android main looper for both .NET Actions and Java runnables. Actions go into a
 * concurrent queue, and each Execute posts one shared delegate that dequeues and runs a single
 * action inside a SystemTrace measurement. Runnables are posted to the handler directly. The
 * constructor records the current thread id for UIThreadAssert, so the instance is expected to be
 * built on the main thread.
 */
using Android.Runtime;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Infrastructure.Threading;
using Mobile.ViewModels.Services.Performance;
using Android.OS;
using System;
using System.Collections.Concurrent;
using System.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
    public class DroidUIThreadExecutor : Java.Lang.Object, IUIThreadExecutor, IThreadExecutor, Java.Util.Concurrent.IExecutor
    {
        private readonly Handler _handler;
        /// <summary>
        /// Cached once so each Execute posts the same delegate instead of creating a new one.
        /// </summary>
        private readonly Action _executeNextActionMethod;
        
        private readonly ConcurrentQueue<Action> _pendingActions =
            new ConcurrentQueue<Action>();

        public DroidUIThreadExecutor()
        {
            _handler = new Handler(Android.App.Application.Context.MainLooper);

            SetUIThreadId();

            _executeNextActionMethod = ExecuteNextAction;
        }

        #region Public methods

        public void Execute(Action action)
        {
            // Each action is enqueued once and the handler is posted once, so order is FIFO. For
            // example, Execute(A) then Execute(B) posts twice; the first run dequeues A and the
            // second dequeues B.
            _pendingActions.Enqueue(action);
            _handler.Post(_executeNextActionMethod);
        }

        #endregion

        private void ExecuteNextAction()
        {
            // Guards against running with an empty queue; it then simply does nothing.
            if (!_pendingActions.TryDequeue(out Action action))
            {
                return;
            }

            using (SystemTrace.Measure(nameof(DroidUIThreadExecutor)))
            {
                action();
            }
        }

        #region Implementation of IThreadExecutor

        public int? ThreadId => null;

        #endregion

        private static void SetUIThreadId()
        {
            UIThreadAssert.Initialize(new CheckThreadStrategy(Thread.CurrentThread.ManagedThreadId));
        }

        #region Implementation of IExecutor

        public void Execute(Java.Lang.IRunnable command)
        {
            // A null runnable is ignored instead of being posted.
            if (command == null)
            {
                return;
            }

            _handler.Post(command);
        }

        #endregion
    }
}
