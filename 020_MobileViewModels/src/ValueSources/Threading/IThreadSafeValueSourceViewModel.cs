using System;
using System.ComponentModel;

namespace Mobile.ViewModels.ValueSources.Threading
{
	/// <summary>
	/// A value source's value that the UI can read on any thread; Value changes are notified
	/// through PropertyChanged.
	/// </summary>
	public interface IThreadSafeValueSourceViewModel<out T> : Common.ViewModels.ValueSources.IValueSourceViewModel<T>, INotifyPropertyChanged, IDisposable
	{
		T Value { get; }

		/// <summary>
		/// Raised after Value has been refreshed from the source.
		/// </summary>
		event Action ValueSourceInvalidated;
	}
}
