using Android.Runtime;
using Java.Util.Concurrent;

namespace Android.Accounts
{
    public interface IAccountManagerFuture : IJavaObject
    {
        bool IsDone { get; }

        bool IsCancelled { get; }

        Java.Lang.Object Result { get; }

        bool Cancel(bool mayInterruptIfRunning);

        Java.Lang.Object GetResult(long timeout, TimeUnit unit);

        Task<Java.Lang.Object> GetResultAsync(long timeout, TimeUnit unit);
    }
}
