/*
 * A disposable field read with Get and written with Set, which also takes a property name.
 * ValueChanged passes only the latest value.
 */
using System;
using Common.ViewModels.ChangesTracking;
using JetBrains.Annotations;

namespace Common.ViewModels.Threading
{
	public delegate void ThreadSafeFieldChangedCallback<in T>([CanBeNull] T latestValue);

	public interface IThreadSafeField<TValue> : IChangedEventSource, IDisposable
	{
		TValue Get();

		void Set(TValue newValue, string propertyName);

		event ThreadSafeFieldChangedCallback<TValue> ValueChanged;
	}
}
