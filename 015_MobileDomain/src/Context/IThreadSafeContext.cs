/*
 * Keeps one value readable separately on the UI thread and the main thread, each with its own
 * change event.
 */
using System;

namespace Mobile.Domain.Context
{
	public interface IThreadSafeContext <T>
	{
		void SetValue (T value);
		T UiThreadValue { get; }
		T MainThreadValue { get; }
		event Action ChangedInUiThread;
		event Action ChangedInMainThread;
	}
}
