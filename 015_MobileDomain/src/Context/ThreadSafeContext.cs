/*
 * Keeps two copies of one value, one written on the UI thread and one on the main thread, each
 * with its own change event. SetValue queues an assignment on each dispatcher and returns without
 * waiting, so the copies can differ until both callbacks have run. Each event fires on the thread
 * whose copy changed, and only when the new value differs.
 */
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using System;

namespace Mobile.Domain.Context
{
	public sealed class ThreadSafeContext<T> : IThreadSafeContext<T>
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;

		private T _uiThreadValue;
		private T _mainThreadValue;

		public ThreadSafeContext(T value, IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
		{
			_uiThreadValue = value;
			_mainThreadValue = value;
			_mainThreadDispatcher = mainThreadDispatcher;
			_uiThreadDispatcher = uiThreadDispatcher;
		}

		public void SetValue(T value)
		{
			_ = _uiThreadDispatcher.ExecuteAsync(() => UiThreadValue = value, DispatcherPriority.Middle, PublicCancellationToken.None);
			_ = _mainThreadDispatcher.ExecuteAsync(() => MainThreadValue = value, DispatcherPriority.Middle, PublicCancellationToken.None);
		}

		public T UiThreadValue
		{
			get => _uiThreadValue;
			private set
			{
				// Two nulls count as equal. A null current value with a non-null new one makes the
				// Equals check yield null rather than true, so the assignment goes ahead. Only
				// this setter raises the event, so the constructor's initial value never does.
				if ((_uiThreadValue == null && value == null) || (_uiThreadValue?.Equals(value) == true))
				{
					return;
				}

				_uiThreadValue = value;
				ChangedInUiThread.Raise();
			}
		}

		public T MainThreadValue
		{
			get => _mainThreadValue;
			private set
			{
				if ((_mainThreadValue == null && value == null) || (_mainThreadValue?.Equals(value) == true))
				{
					return;
				}

				_mainThreadValue = value;
				ChangedInMainThread.Raise();
			}
		}

		public event Action? ChangedInUiThread;
		public event Action? ChangedInMainThread;
	}
}
