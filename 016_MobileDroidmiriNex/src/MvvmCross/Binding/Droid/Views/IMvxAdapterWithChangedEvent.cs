/*
 * Adapter that also raises an event with the collection change details whenever its data set
 * changes.
 */
using System;
using System.Collections.Specialized;

namespace MvvmCross.Binding.Droid.Views
{
	public interface IMvxAdapterWithChangedEvent
		: IMvxAdapter
	{
		event EventHandler<NotifyCollectionChangedEventArgs> DataSetChanged;
	}
}
