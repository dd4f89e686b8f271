/*
 * Template selector that, for each view type, also supplies a function that builds a view holder
 * from a view and a binding context, and says whether that type is clickable.
 */
using System;

using MvvmCross.Binding.Droid.BindingContext;

using Android.Views;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	public interface IExtendedTemplateSelector : IMvxTemplateSelector
	{
		Func<View, IMvxAndroidBindingContext, MvxRecyclerViewHolder> GetViewHolderCreator(int viewType);

		bool IsClickable(int viewType);
	}
}
