/*
 * The chart side that is over-scrolled: left or right.
 */
namespace Mobile.Droid.miriNex.Views.Chart
{
	public enum OverScrollSide
	{
		Left,
		Right
	}
}
