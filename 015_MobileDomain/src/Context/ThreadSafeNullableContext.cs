/*
 * Uses the same two-copy scheme as the non-nullable context, but is limited to reference types and
 * treats null as a real value, so clearing the value is a change that raises events. SetValue
 * posts one assignment to the UI dispatcher and one to the main dispatcher without awaiting
 * either. Each copy and its event change only inside that copy's own dispatcher callback.
 */
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using System;

namespace Mobile.Domain.Context
{
	public sealed class ThreadSafeNullableContext<T> : IThreadSafeNullableContext<T> where T : class
	{
		private readonly IMainThreadDispatcher _mainThreadDispatcher;
		private readonly IUIThreadDispatcher _uiThreadDispatcher;

		private T? _uiThreadValue;
		private T? _mainThreadValue;

		public ThreadSafeNullableContext(T? value, IMainThreadDispatcher mainThreadDispatcher, IUIThreadDispatcher uiThreadDispatcher)
		{
			_uiThreadValue = value;
			_mainThreadValue = value;

			_mainThreadDispatcher = mainThreadDispatcher;
			_uiThreadDispatcher = uiThreadDispatcher;
		}

		public void SetValue(T? value)
		{
			_ = _uiThreadDispatcher.ExecuteAsync(() => UiThreadValue = value, DispatcherPriority.Middle, PublicCancellationToken.None);
			_ = _mainThreadDispatcher.ExecuteAsync(() => MainThreadValue = value, DispatcherPriority.Middle, PublicCancellationToken.None);
		}

		public T? UiThreadValue
		{
			get => _uiThreadValue;
			private set
			{
				// Example: with current X and new null, X.Equals(null) is false, so the value is
				// cleared and ChangedInUiThread fires; going from null to null returns early.
				if ((_uiThreadValue == null && value == null) || _uiThreadValue?.Equals(value) == true)
				{
					return;
				}

				_uiThreadValue = value;
				ChangedInUiThread.Raise();
			}
		}

		public T? MainThreadValue
		{
			get => _mainThreadValue;
			private set
			{
				if ((_mainThreadValue == null && value == null) || _mainThreadValue?.Equals(value) == true)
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
