/*
 * Tests cancellation helpers. A cancelable action reports its outcome through its Task instead of
 * running or throwing. A PrivateCancellationToken cancels both its public token and its
 * System.Threading token, and notifies its subscribers only once.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Core.Framework.Extension.Callbacks;
using Core.Framework.Extension.Cancellation;
using Xunit;

namespace Client.Tests.Framework
{
    public class CancellationTests
    {
        [Fact]
        public void CancelableAction_CanceledBeforeRun_SkipsActionAndEndsTaskCanceled()
        {
            using var source = new CancellationTokenSource();
            var ran = false;
            var action = new CancelableActionFactory().Create(() => ran = true, source.Token);

            source.Cancel();
            // The token was canceled before execution, so the action is skipped and its Task ends
            // canceled.
            action.ExecuteIfNotCanceled();

            Assert.False(ran);
            Assert.True(action.Task.IsCanceled);
        }

        [Fact]
        public void CancelableAction_ThrowingAction_FaultsTaskInsteadOfThrowing()
        {
            var action = new CancelableActionWithTask(() => throw new InvalidOperationException("boom"), CancellationToken.None);

            // The exception is caught and stored in the Task, so this call returns normally.
            action.ExecuteIfNotCanceled();

            Assert.Equal(TaskStatus.Faulted, action.Task.Status);
            // Task.Exception wraps the thrown exception as its inner exception.
            Assert.IsType<InvalidOperationException>(action.Task.Exception.InnerException);
        }

        [Fact]
        public void PrivateToken_Cancel_RunsRegisteredCallbacksAndCanceledSubscribers()
        {
            var token = new PrivateCancellationToken();
            var registered = 0;
            var canceledEvents = 0;
            token.PublicToken.Register(() => registered++);
            token.PublicToken.Canceled += () => canceledEvents++;

            token.Cancel();
            // A second attempt after Cancel runs nothing again, so both counters stay at 1.
            token.TryCancel();

            Assert.True(token.PublicToken.IsCanceled);
            Assert.True(token.SystemThreadingToken.IsCancellationRequested);
            Assert.Equal(1, registered);
            Assert.Equal(1, canceledEvents);
        }
    }
}
