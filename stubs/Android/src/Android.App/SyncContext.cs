using Android.OS;

namespace Android.App
{
    /// <summary>Posts to the main looper, as Xamarin.Android's application SynchronizationContext does; Send runs inline on the main thread.</summary>
    internal sealed class SyncContext : SynchronizationContext
    {
        public override SynchronizationContext CreateCopy() => new SyncContext();

        public override void Post(SendOrPostCallback d, object state)
        {
            var looper = Looper.MainLooper ?? throw new InvalidOperationException("The main looper is not prepared (Looper.PrepareMainLooper).");
            new Handler(looper).Post(() => d(state));
        }

        public override void Send(SendOrPostCallback d, object state)
        {
            var looper = Looper.MainLooper ?? throw new InvalidOperationException("The main looper is not prepared (Looper.PrepareMainLooper).");
            if (looper.IsCurrentThread)
            {
                d(state);
                return;
            }

            using var done = new ManualResetEventSlim();
            Exception error = null;
            new Handler(looper).Post(() =>
            {
                try
                {
                    d(state);
                }
                catch (Exception e)
                {
                    error = e;
                }
                finally
                {
                    done.Set();
                }
            });
            done.Wait();
            if (error != null)
            {
                throw new System.Reflection.TargetInvocationException(error);
            }
        }
    }
}
