/*
 * Item with a settable selected state that raises an event when clicked.
 */
using System;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public interface ISelectableItem
	{
		bool IsItemSelected { get; set; }

		event Action ItemClicked;
	}
}
