/*
 * Told the position of each item the adapter binds.
 */
namespace Mobile.Droid.miriNex.Views.Controls
{
	public interface IRecyclerViewAdapterEventsListener
	{
		void OnItemBound(int position);
	}
}
