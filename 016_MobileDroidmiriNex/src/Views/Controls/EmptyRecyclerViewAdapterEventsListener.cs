/*
 * Listener that ignores every item-bound notification.
 */
#nullable enable

namespace Mobile.Droid.miriNex.Views.Controls
{
	public class EmptyRecyclerViewAdapterEventsListener : IRecyclerViewAdapterEventsListener
	{
		public void OnItemBound(int position)
		{
		}
	}
}
