/*
 * Runs a delegate on a background task scheduler and reports its outcome as a promise. Each
 * ExecuteInSeparateThread overload starts the work through the injected task factory. It then
 * attaches two continuations with complementary options, so exactly one of them completes the
 * promise: either a success result with the return value or a failure result with the task's
 * AggregateException. Both continuations run on the main-thread scheduler from the schedulers
 * provider. The ExecuteInThreadPool overloads only pick the thread-pool scheduler and delegate.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Common.Domain.Promises.Subscriptions;
using Core.Container.Attributes;
using Core.Framework.Extension.Tasks;

namespace Common.Domain.Promises
{
    [Export(InstanceKind.Single, typeof(IBackgroundPromiseExecutor))]
    public class BackgroundPromiseExecutor : IBackgroundPromiseExecutor
    {
        private readonly ITaskFactory _taskFactory;
        private readonly ITaskSchedulersProvider _taskSchedulersProvider;

        public BackgroundPromiseExecutor(ITaskFactory taskFactory, ITaskSchedulersProvider taskSchedulersProvider)
        {
            _taskFactory = taskFactory;
            _taskSchedulersProvider = taskSchedulersProvider;
        }

        public IPromise<BackgroundPromiseResult<T>> ExecuteInThreadPool<T>(Func<T> action)
        {
            return ExecuteInSeparateThread(action, _taskSchedulersProvider.ThreadPool);
        }

        public IPromise<BackgroundPromiseResult> ExecuteInThreadPool(Action action)
        {
            return ExecuteInSeparateThread(action, _taskSchedulersProvider.ThreadPool);
        }

        public IPromise<BackgroundPromiseResult<T>> ExecuteInSeparateThread<T>(Func<T> action, TaskScheduler taskScheduler)
        {
            // Created on the caller's thread. Promise logs an error when RaiseCompleted runs on a
            // different thread, and here completion always happens on the MainThread scheduler.
            var promise = new Promise<BackgroundPromiseResult<T>>();
            var task = _taskFactory.StartNew(action, CancellationToken.None, taskScheduler);
            // OnlyOnRanToCompletion means t.Result is read only after the delegate returned
            // normally, so reading it cannot rethrow the delegate's exception.
            task.ContinueWith(t => promise.RaiseCompleted(new BackgroundPromiseResult<T>(true, t.Result, null)),
                              CancellationToken.None,
                              TaskContinuationOptions.OnlyOnRanToCompletion,
                              _taskSchedulersProvider.MainThread);
            task.ContinueWith(t =>
            {
                // Handle with a predicate that always returns true marks each inner exception as
                // handled, so the fault is not reported as unobserved. The AggregateException
                // itself is still passed on inside the result.
                t.Exception.Handle(exception => true);
                promise.RaiseCompleted(new BackgroundPromiseResult<T>(false, default(T), t.Exception));
            },
                              CancellationToken.None,
                              TaskContinuationOptions.NotOnRanToCompletion, _taskSchedulersProvider.MainThread);

            return promise;
        }

        public IPromise<BackgroundPromiseResult> ExecuteInSeparateThread(Action action, TaskScheduler taskScheduler)
        {
            var promise = new Promise<BackgroundPromiseResult>();
            // Unlike the generic overload, this one passes no cancellation token to StartNew.
            var task = _taskFactory.StartNew(action, taskScheduler);
            task.ContinueWith(t => promise.RaiseCompleted(new BackgroundPromiseResult(true, null)),
                              CancellationToken.None,
                              TaskContinuationOptions.OnlyOnRanToCompletion,
                              _taskSchedulersProvider.MainThread);
            task.ContinueWith(t =>
            {
                t.Exception.Handle(exception => true);
                promise.RaiseCompleted(new BackgroundPromiseResult(false, t.Exception));
            },
                              CancellationToken.None,
                              TaskContinuationOptions.NotOnRanToCompletion, _taskSchedulersProvider.MainThread);

            return promise;
        }
    }
}
