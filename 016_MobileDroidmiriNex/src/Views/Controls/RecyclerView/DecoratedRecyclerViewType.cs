/*
 * Negative view type ids that mark header, footer and item rows.
 */
namespace Mobile.Droid.miriNex.Views.Controls.RecyclerView
{
	public enum DecoratedRecyclerViewType
	{
		Header = -1,
		Footer = -2,
		Item = -4
	}
}
