/*
 * Lets callers await Instance until TrySetCompleted is called; later calls are ignored, because
 * TrySetResult only completes the underlying task the first time.
 */
using System.Threading.Tasks;

namespace Mobile.Droid.Infrastructure.MvxConfiguration
{

    public class MvxInitializationTask : IMvxInitializationTask
    {
        private readonly TaskCompletionSource<object?> _taskCompletionSource;

        public MvxInitializationTask()
        {
            _taskCompletionSource = new TaskCompletionSource<object?>();
        }

        public Task Instance => _taskCompletionSource.Task;

        public void TrySetCompleted()
        {
            _taskCompletionSource.TrySetResult(null);
        }
    }
}
