using System;
using System.Collections.Generic;
using Client.Tests.Support;
using Common.Infrastructure.Application;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Instrumentation;
using Core.Framework.Extension.Threading;
using Mobile.Droid.Infrastructure.ActivityLifecycle;
using Mobile.Droid.Infrastructure.Application;
using Mobile.Droid.Infrastructure.Services;
using Xunit;

namespace Client.Tests.MobileDroid
{
    /// <summary>
    /// The Android UI-thread schedulers: OneTimeOperationScheduler runs each key once, and
    /// ForegroundStateSchedulerUIThreadService holds actions while the app or its main activity is
    /// not active and then runs them in order, one per dispatcher pass.
    /// </summary>
    public class UIThreadSchedulingTests
    {
        public UIThreadSchedulingTests()
        {
            // The app sets this at start; the schedulers read it to decide whether to time work.
            TestTools.Initialize(false);
        }

        [Fact]
        public void OneTimeOperationScheduler_RunsAKeyOnce_ButAgainAfterItsOperationThrew()
        {
            var dispatcher = new QueuedDispatcher();
            var scheduler = new OneTimeOperationScheduler("test", dispatcher);
            var runs = new List<string>();

            // Both copies are queued before either runs: only the first one does the work.
            scheduler.EnqueueIfNotDone(() => runs.Add("a1"), "a", PublicCancellationToken.None);
            scheduler.EnqueueIfNotDone(() => runs.Add("a2"), "a", PublicCancellationToken.None);
            scheduler.EnqueueIfNotDone(() => throw new OperationFailedException(), "b", PublicCancellationToken.None);
            Assert.Throws<OperationFailedException>(dispatcher.RunAll);
            scheduler.EnqueueIfNotDone(() => runs.Add("b2"), "b", PublicCancellationToken.None);
            scheduler.EnqueueIfNotDone(() => runs.Add("a3"), "a", PublicCancellationToken.None);
            dispatcher.RunAll();

            Assert.Equal(new[] { "a1", "b2" }, runs);
            Assert.Equal(DispatcherPriority.Low, dispatcher.LastPriority);
        }

        [Fact]
        public void ForegroundStateScheduler_QueuesWhileInactive_ThenRunsInOrderOnePerPass()
        {
            var dispatcher = new QueuedDispatcher();
            var foreground = new TestForegroundState();
            var mainActivity = new TestMainActivityState();
            mainActivity.SetActive(true);
            var scheduler = new ForegroundStateSchedulerUIThreadService(foreground, dispatcher, mainActivity);
            var runs = new List<int>();

            scheduler.ExecuteOrSchedule(() => runs.Add(1));
            scheduler.ExecuteOrSchedule(() => runs.Add(2));
            Assert.Empty(runs);

            foreground.SetActive(true);
            // A new action must not overtake the ones still waiting.
            scheduler.ExecuteOrSchedule(() => runs.Add(3));
            Assert.Empty(runs);

            Assert.True(dispatcher.RunNext());
            Assert.Equal(new[] { 1 }, runs);
            // A paused main activity stops the drain until the next activation.
            mainActivity.IsPaused = true;
            dispatcher.RunAll();
            Assert.Equal(new[] { 1 }, runs);

            mainActivity.IsPaused = false;
            mainActivity.SetActive(false);
            mainActivity.SetActive(true);
            dispatcher.RunAll();
            Assert.Equal(new[] { 1, 2, 3 }, runs);

            // With both states active and nothing waiting, an action runs at once.
            scheduler.ExecuteOrSchedule(() => runs.Add(4));
            Assert.Equal(new[] { 1, 2, 3, 4 }, runs);
            scheduler.Dispose();
        }

        private sealed class OperationFailedException : Exception
        {
        }

        private sealed class TestForegroundState : ApplicationStateBase, IForegroundUIThreadApplicationState
        {
            public void SetActive(bool isActive) => IsActive = isActive;
        }

        private sealed class TestMainActivityState : ApplicationStateBase, IMainActivityUIThreadApplicationState
        {
            public bool IsPaused { get; set; }

            public void SetActive(bool isActive) => IsActive = isActive;
        }
    }
}
