/*
 * Holds a string prefix constant shared by views.
 */
namespace Mobile.Droid.miriNex.Views.Constants
{
	public static class ViewConstants
	{
		public const string CTraderPrefix = "ctrader.";
	}
}
