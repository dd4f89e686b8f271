/*
 * Recycler adapter contract: a bindable items source, either a template selector or a single
 * template id, click and long-click commands, item lookup by view position, and an event that
 * carries the selected position.
 */
using System;
using System.Collections;
using System.Windows.Input;

using MvvmCross.Binding.Attributes;

namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	public interface IMvxRecyclerAdapter
	{
		[MvxSetToNullAfterBinding]
		IEnumerable ItemsSource { get; set; }

		IMvxTemplateSelector ItemTemplateSelector { get; set; }

		ICommand ItemClick { get; set; }

		ICommand ItemLongClick { get; set; }

		int ItemTemplateId { get; set; }

		object GetItem(int viewPosition);

		event Action<int> ItemSelected;
	}
}
