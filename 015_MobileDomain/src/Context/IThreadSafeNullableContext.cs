/*
 * Works like IThreadSafeContext but is restricted to reference types, so null is a possible value.
 */
using System;

namespace Mobile.Domain.Context
{
	public interface IThreadSafeNullableContext <T> where T : class
	{
		void SetValue (T value);
		T UiThreadValue { get; }
		T MainThreadValue { get; }
		event Action ChangedInUiThread;
		event Action ChangedInMainThread;
	}
}
