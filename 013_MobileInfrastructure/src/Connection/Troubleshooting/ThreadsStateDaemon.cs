/*
 * Measures how responsive the UI thread, main thread and thread pool schedulers are. On each
 * one-second tick, the daemon stamps the time for each scheduler and queues a probe task that
 * writes its completion time when it runs. The gap between the two times shows the scheduler's
 * delay. The three records are exposed through ThreadsState and updated in place.
 */
using Common.Domain.Timers;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Performance;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Tasks;
using Core.Framework.Extension.Threading.Timers;
using System;

namespace Mobile.Infrastructure.Connection.Troubleshooting
{
  [Export(InstanceKind.Single, typeof(ThreadsStateDaemon))]
  public class ThreadsStateDaemon : IDisposable
  {
    private readonly IActiveStateMainThreadTimer _timer;
    private readonly ITaskFactory _taskFactory;
    private readonly ITaskSchedulersProvider _taskSchedulersProvider;

    public ThreadsStateDaemon(IActiveStateMainThreadTimerFactory timerFactory,
      ITaskSchedulersProvider taskSchedulersProvider,
      ITaskFactory taskFactory)
    {
      _taskSchedulersProvider = taskSchedulersProvider;
      _taskFactory = taskFactory;
      // The auto-property initializers below run before this constructor body, so the array holds
      // the three live records.
      ThreadsState = new[] {UIThreadState, MainThreadState, ThreadPoolState};
      _timer = timerFactory.CreateActiveStateMainThreadTimer(OnTick, 1.Second());
    }

    private ThreadState UIThreadState { get; } = new ThreadState("UIThread");

    private ThreadState MainThreadState { get; } = new ThreadState("MainThread");

    private ThreadState ThreadPoolState { get; } = new ThreadState("ThreadPool");

    public ThreadState[] ThreadsState { get; }

    private static long GetMillisecondsPassedFromStart() => TimeFromStartService.Instance.GetMillisecondsPassedFromStart();

    private void OnTick()
    {
      SetLastWorkingTimes(UIThreadState, _taskSchedulersProvider.UIThread);
      SetLastWorkingTimes(MainThreadState, _taskSchedulersProvider.MainThread);
      SetLastWorkingTimes(ThreadPoolState, _taskSchedulersProvider.ThreadPool);
    }

    private void SetLastWorkingTimes(ThreadState threadState, System.Threading.Tasks.TaskScheduler taskScheduler)
    {
      threadState.TaskScheduledTime = GetMillisecondsPassedFromStart();
      // For example, scheduled 5000 and completed 5004 means a 4 ms delay. If the thread is
      // blocked, completed keeps an older value below scheduled.
      _taskFactory.StartNew(() => threadState.TaskCompletedTime = GetMillisecondsPassedFromStart(), taskScheduler);
    }

    public void Dispose() => _timer.Dispose();
  }
}
