using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;

namespace Mobile.ViewModels.Collections
{
	/// <summary>
	/// A read-only copy of a source collection, read and notified on the UI thread.
	/// </summary>
	public interface IUIThreadCollection<T> : IList<T>, IList, IReadOnlyList<T>, INotifyCollectionChanged, INotifyPropertyChanged, IDisposable
	{
		/// <summary>
		/// Count and the indexer are declared again because IList and IList&lt;T&gt; both have
		/// them.
		/// </summary>
		new int Count { get; }

		new T this[int index] { get; set; }

		new bool IsReadOnly { get; }

		/// <summary>
		/// The source collection the copy follows.
		/// </summary>
		IEnumerable OriginalCollection { get; }
	}
}
