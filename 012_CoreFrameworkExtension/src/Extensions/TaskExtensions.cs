/*
 * Helpers for tasks that nobody awaits, and for tasks that are already finished. HandleException
 * and HandleTaskCanceledException attach continuations on the default scheduler that observe a
 * faulted task's exceptions or pass them on to a handler. The remaining helpers build tasks that
 * have already finished.
 */
#nullable enable

using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Application.Instrumentation.Log;
using JetBrains.Annotations;

namespace Core.Framework.Extension.Extensions
{
    public static class TaskExtensions
    {
        [PublicAPI]
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(TaskExtensions));

        [PublicAPI]
        public static void IgnoreResult(this Task task)
        {
            
        }

        [PublicAPI]
        public static Task HandleException([NotNull] this Task task)
        {
            // Reading Exception and passing a predicate that accepts every inner exception marks
            // the fault as observed without rethrowing, so it is not reported as an unobserved
            // task exception. The original task is returned and still faults for anyone who awaits
            // it.
            task.ContinueWith(t => t.Exception?.Handle(exception =>
                {
                    return true;
                }),
            TaskScheduler.Default);

            return task;
        }

        [PublicAPI]
        public static Task<T> HandleException<T>([NotNull] this Task<T> task)
        {
            task.ContinueWith(t => t.Exception?.Handle(exception =>
                {
                    return true;
                }),
            TaskScheduler.Default);

            return task;
        }

        [PublicAPI]
        public static void HandleException([NotNull] this Task task, [NotNull] Action<Exception> handler)
        {
            task.ContinueWith(t =>
                {
                    // A canceled or successful task has a null Exception, so the handler runs only
                    // for faults and receives the whole AggregateException.
                    if (t.Exception == null) return;

                    handler(t.Exception);
                },
                TaskScheduler.Default);
        }

        [PublicAPI]
        public static void HandleTaskCanceledException([NotNull] this Task task, [NotNull] Action<Exception> handler)
        {
            task.ContinueWith(t =>
                {
                    // The handler still receives the whole AggregateException, not the unwrapped
                    // exception that was tested.
                    if (t.Exception?.GetRealException() is TaskCanceledException)
                        handler(t.Exception);
                },
                TaskScheduler.Default);
        }

        [PublicAPI]
        [NotNull]
        public static Task ToTask<T>(this T result) => result.ToTaskWithParameter();

        [PublicAPI]
        [NotNull]
        public static Task<T> ToTaskWithParameter<T>(this T result)
        {
            // The returned task has already completed with the value, so awaiting it continues
            // without waiting.
            var tcs = new TaskCompletionSource<T>();
            tcs.SetResult(result);
            return tcs.Task;
        }

        [PublicAPI]
        [NotNull]
        public static Task<T> CreateCancelledTask<T>()
        {
            var tcs = new TaskCompletionSource<T>();
            tcs.SetCanceled();
            return tcs.Task;
        }
    }
}
