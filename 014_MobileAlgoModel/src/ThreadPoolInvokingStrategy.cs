/*
 * Runs queued messages on the thread pool one at a time, in enqueue order. Invoke adds to a
 * concurrent queue and schedules a work item only when none is running, and each finished item
 * schedules the next. Init must be called first so the handler is set.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.CrossDomain.Messages;
using Mobile.CrossDomain.Threading;

namespace Mobile.AlgoModel
{
	public class ThreadPoolInvokingStrategy : IThreadPoolInvokingStrategy
	{
		private static readonly TimeSpan _disposeWaitTimeout = TimeSpan.FromSeconds(1);
		/// <summary>
		/// Starts signaled, meaning idle. WaitOne(0) both tests and resets it, so only one caller
		/// wins the right to queue a work item until ExecuteAction sets it again.
		/// </summary>
		private readonly AutoResetEvent _isIdle = new AutoResetEvent(true);
		private readonly ConcurrentQueue<Message> _queue = new ConcurrentQueue<Message>();
		private bool _isDisposed;

		private Action<Message> _messageHandler;

		public void Init(Action<Message> messageHandler)
		{
			_messageHandler = messageHandler;
		}

		public void Invoke(Message message)
		{
			_queue.Enqueue(message);
			TryScheduleNextMessage();
		}

		public void ForceStop()
		{
		}

		public IEnumerable<Message> DequeueAll()
		{
			yield break;
		}

		public event EventHandler<ExceptionEventArgs> ExecutionError;

		/// <summary>
		/// Handles at most one message per work item. A handler exception goes to ExecutionError
		/// and does not stop later messages, because finally always reopens the gate and
		/// reschedules.
		/// </summary>
		private void ExecuteAction(object state)
		{
			try
			{
				Message nextMessage;
				if (_queue.TryDequeue(out nextMessage))
				{
					_messageHandler(nextMessage);
				}
			}
			catch (Exception e)
			{
				ExecutionError.Raise(this, new ExceptionEventArgs(e));
			}
			finally
			{
				_isIdle.Set();
				TryScheduleNextMessage();
			}
		}

		private void TryScheduleNextMessage()
		{
			if (_queue.Count == 0 || _isDisposed)
			{
				return;
			}

			if (_isIdle.WaitOne(0))
			{
				ThreadPool.QueueUserWorkItem(ExecuteAction);
			}
		}

		public void Dispose()
		{
			if (_isDisposed)
			{
				return;
			}

			_isDisposed = true;

			// Once the flag blocks new scheduling, this waits up to one second for a running
			// message to finish.
			_isIdle.WaitOne(_disposeWaitTimeout);
		}
	}
}
