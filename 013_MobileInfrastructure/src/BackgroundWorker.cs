/*
 * Runs queued actions one at a time on whichever thread calls StartProcessing, which blocks until
 * stopped. ExecuteAsync enqueues under _syncObject and sets _actionAdded; the loop waits on
 * _threadHandle and _actionAdded, runs one action, and resets _actionAdded once the queue is
 * empty. BeginStop sets every handle so the loop wakes, sees _stopHandle and exits, leaving
 * still-queued actions unrun.
 */
namespace Mobile.Infrastructure
{
	using System;
	using System.Collections.Generic;
	using System.Threading;
	using Core.Framework.Extension.Application.Instrumentation.Log;
	using Mobile.ViewModels;

	public class BackgroundWorker : IBackgroundWorker
	{
		private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(BackgroundWorker));
		/// <summary>
		/// The constructor is private, so this shared instance is the only one.
		/// </summary>
		public static readonly BackgroundWorker Instance = new BackgroundWorker();

		private readonly ManualResetEvent _actionAdded = new ManualResetEvent(false);
		private readonly Queue<Action> _currentActionsQueue = new Queue<Action>();
		private readonly ManualResetEvent _stopHandle = new ManualResetEvent(false);
		private readonly object _syncObject = new object();
		private readonly ManualResetEvent _threadHandle = new ManualResetEvent(true);
		/// <summary>
		/// Only the processing loop touches this, so it needs no lock; it numbers actions for
		/// logging.
		/// </summary>
		int count = 0;

		private BackgroundWorker()
		{
		}

		public void ExecuteAsync(Action action)
		{
			lock (_syncObject)
			{
				_currentActionsQueue.Enqueue(action);
				_logger.Info("Added action");
				_actionAdded.Set();
			}
		}

		public void BeginStop()
		{
			lock (_syncObject)
			{
				_stopHandle.Set();
				_actionAdded.Set();
				_threadHandle.Set();
			}
		}

		public void Sleep(int millisecondsTimeout)
		{
			_logger.Info("==========Sleeep " + millisecondsTimeout + "=======");
			Thread.Sleep(millisecondsTimeout);
			_logger.Info("==========Wakeup " + millisecondsTimeout + "=======");
		}

		public void StartProcessing()
		{
			var handles = new WaitHandle[] { _threadHandle, _actionAdded };
			try
			{
				while (true)
				{
					// _threadHandle starts set and is only ever set, so this wait effectively
					// blocks on _actionAdded.
					WaitHandle.WaitAll(handles);

					if (_stopHandle.WaitOne(0))
						break;

					Action currentAction;
					if (TryGetAction(out currentAction))
					{
						count++;
						_logger.Info("Processing action #" + count);
						try
						{
							// An exception from one action is logged and the loop carries on with
							// the next.
							currentAction();
						}
                        catch (Exception ex)
                        {
                            _logger.Info("---------------------------");
                            _logger.Error(ex, "Exception while processing an action in background worker");
                        }
					}
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex, "Exception while processing an action in background worker");
				BeginStop();
			}
			_logger.Info("Background worker ------------------------ Finito le comedia");
		}

		private bool TryGetAction(out Action action)
		{
			action = null;

			lock (_syncObject)
			{
				if (_currentActionsQueue.Count > 0)
				{
					action = _currentActionsQueue.Dequeue();
					return true;
				}
				// Reset runs inside the same lock as the Set in ExecuteAsync, so an action
				// enqueued right after the empty check cannot have its signal erased.
				_actionAdded.Reset();
				return false;
			}
		}
	}
}
