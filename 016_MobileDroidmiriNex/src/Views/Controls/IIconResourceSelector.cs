/*
 * Maps a non-null menu item type to an icon resource id.
 */
using System;
using JetBrains.Annotations;

namespace Mobile.Droid.miriNex.Views.Controls
{
	public interface IIconResourceSelector
	{
		int GetIconResourceId([NotNull] Type menuItemType);
	}
}
