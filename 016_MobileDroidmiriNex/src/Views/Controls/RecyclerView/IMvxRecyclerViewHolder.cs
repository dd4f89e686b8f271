/*
 * Recycler view holder that owns a binding context and a data context. It raises ItemSelected with
 * a position and receives window attach, window detach and recycle callbacks.
 */
using System;

using MvvmCross.Binding.BindingContext;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	public interface IMvxRecyclerViewHolder : IMvxBindingContextOwner
	{
		object DataContext { get; set; }

		event Action<int> ItemSelected;

		void OnAttachedToWindow();

		void OnDetachedFromWindow();

		void OnViewRecycled();
	}
}
