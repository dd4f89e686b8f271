/*
 * A SynchronizationContext that hands callbacks to an Android Handler, so continuations captured
 * with it run on that handler's looper thread. CreateCopy returns a new context over the same
 * handler, and both Post and Send enqueue the callback together with its state on the handler.
 */
using Android.OS;
using System;
using System.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
    public class HandlerSynchronizationContext : SynchronizationContext
    {
        private readonly Handler _handler;

        public HandlerSynchronizationContext(Handler handler)
        {
            _handler = handler;
        }

        #region Overrides of SynchronizationContext

        public override SynchronizationContext CreateCopy()
        {
            return new HandlerSynchronizationContext(_handler);
        }

        public override void Post(SendOrPostCallback d, object state)
        {
            _handler.Post(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            _handler.Post(() => d(state));
        }

        public override int Wait(IntPtr[] waitHandles, bool waitAll, int millisecondsTimeout)
        {
            return base.Wait(waitHandles, waitAll, millisecondsTimeout);
        }

        #endregion
    }
}
