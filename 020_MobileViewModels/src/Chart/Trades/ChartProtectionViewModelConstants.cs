/*
 * Holds an 80 millisecond constant named as the single click time for chart protection view
 * models.
 */
namespace Mobile.ViewModels.Chart.Trades
{
	public static class ChartProtectionViewModelConstants
	{
		public const int SingleClickMilliseconds = 80;
	}
}
