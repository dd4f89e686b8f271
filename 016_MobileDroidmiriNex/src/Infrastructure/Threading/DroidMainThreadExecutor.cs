/*
 * Runs a dedicated thread named Main Thread with its own Android Looper, and executes posted
 * actions on it. The constructor starts the thread. Until the loop is prepared, Execute queues
 * actions; the thread drains that queue under the same lock that sets the started flag, so actions
 * keep their order across the switch. The thread installs a SynchronizationContext bound to its
 * Handler, so awaits captured on it resume in the loop, and it registers itself with
 * MainThreadAssert. Dispose waits for startup, then quits the looper.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Android.OS;
using Core.Framework.Extension.Threading;
using Core.Framework.Extension.Threading.Asserts;
using Mobile.Infrastructure.Extensions;
using Mobile.Infrastructure.Threading;

namespace Mobile.Droid.miriNex.Infrastructure.Threading
{
  public class DroidMainThreadExecutor : IMainThreadExecutor
  {
    #region Fields

    private Handler _handler;
    private Looper _looper;
    private bool _started;
    private Thread _thread;

    private readonly Queue<Action> _pendingActions = new Queue<Action>();
    private readonly ManualResetEvent _startedEvent = new ManualResetEvent(false);
    private readonly object _syncObject = new object();

    #endregion

    public DroidMainThreadExecutor()
    {
      Start();
    }

    public void Execute(Action action)
    {
      lock (_syncObject)
      {
        if (_started)
        {
          _handler.Post(action);
        }
        else
        {
          _pendingActions.Enqueue(action);
        }
      }
    }

    #region Properties

    /// <summary>
    /// Set from the Thread object before the thread starts, so it is available right after
    /// construction even though the loop may not be running yet.
    /// </summary>
    public int? ThreadId { get; private set; }

    #endregion Properties

    private void Start()
    {
      _thread = new Thread(Loop)
      {
        Name = "Main Thread"
      };

      ThreadId = _thread.ManagedThreadId;

      _thread.Start();
    }

    private void Loop()
    {
      InitializeMainThreadAssert();

      Looper.Prepare();

      _looper = Looper.MyLooper();
      _handler = new Handler(_looper);

      SynchronizationContext.SetSynchronizationContext(new HandlerSynchronizationContext(_handler));

      // Posting the queued actions while holding the lock stops a concurrent Execute from posting
      // ahead of them.
      lock (_syncObject)
      {
        _started = true;
        while (_pendingActions.Count > 0)
        {
          var nextMessage = _pendingActions.Dequeue();
          _handler.Post(nextMessage);
        }
      }

      // Signalled only after _looper and _handler exist, which Stop needs before it touches them.
      _startedEvent.Set();

      Looper.Loop();
    }

    private static void InitializeMainThreadAssert()
    {
      MainThreadAssert.Initialize(new CheckThreadStrategy(Thread.CurrentThread.ManagedThreadId));
    }

    private void Stop()
    {
      _startedEvent.WaitOneWithLog("Wait for Loop started");

      lock (_syncObject)
      {
        _started = false;
      }

      // QuitSafely processes messages that are already due, then ends Looper.Loop and with it the
      // thread.
      _looper.QuitSafely();
      _handler.Dispose();
    }

    public void Dispose()
    {
      Stop();
    }
  }
}
