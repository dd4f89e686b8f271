/*
 * Template selector for combo boxes. For each view type it supplies a function that builds a list
 * item view from a Context, an inflater holder, a data context, a parent and an int. It also
 * builds the view for the selected item and says whether items of a view type are clickable.
 */
using System;

using MvvmCross.Binding.Droid.BindingContext;
using MvvmCross.Binding.Droid.Views;

using Android.Content;
using Android.Runtime;
using Android.Views;

namespace Mobile.Droid.miriNex.Views.Controls.ComboBoxes
{
	public interface IExtendedTemplateSelectorForComboBox : RecyclerView.IMvxTemplateSelector
	{
		Func<Context, IMvxLayoutInflaterHolder, object, ViewGroup, int, BaseListItemView> GetViewCreator(int viewType);

		BaseListItemView CreateSelectedItem(Context context, IMvxLayoutInflaterHolder layoutInflaterHolder,
			object dataContext, ViewGroup parent);
		
		bool IsClickable(int viewType);
	}
}
