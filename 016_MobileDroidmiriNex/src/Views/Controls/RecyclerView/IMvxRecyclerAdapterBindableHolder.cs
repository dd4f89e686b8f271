/*
 * Raises an event each time a view holder is bound.
 */
using System;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	public interface IMvxRecyclerAdapterBindableHolder
	{
		event Action<MvxViewHolderBoundEventArgs> MvxViewHolderBound;
	}
}
