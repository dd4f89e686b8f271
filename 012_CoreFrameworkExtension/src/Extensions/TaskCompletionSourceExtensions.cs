/*
 * Completes an object-typed TaskCompletionSource with a null result, and does nothing if the task
 * has already finished.
 */
using System.Threading.Tasks;

namespace Core.Framework.Extension.Extensions {
    public static class TaskCompletionSourceExtensions {
        public static void TryComplete(this TaskCompletionSource<object> taskCompletionSource) {
            taskCompletionSource.TrySetResult(null);
        }
    }
}
