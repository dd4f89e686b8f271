/*
 * List and spinner adapter fed from a bindable items source. It has separate layout ids for items
 * and drop-down items, and it can look up the raw item at a position or the position of an item.
 */
using System.Collections;

using Android.Widget;

using MvvmCross.Binding.Attributes;

namespace MvvmCross.Binding.Droid.Views
{
	public interface IMvxAdapter 
		: IListAdapter
		, ISpinnerAdapter
	{
		[MvxSetToNullAfterBinding]
		IEnumerable ItemsSource { get; set; }

		int ItemTemplateId { get; set; }

		int DropDownItemTemplateId { get; set; }

		object GetRawItem(int position);

		int GetPosition(object value);
	}
}
