/*
 * Supplies the maximum chart position count as a nullable int.
 */
namespace Mobile.ViewModels.Chart.Trades.Positions
{
	public interface IMaxChartPositionCountProvider
	{
		int? MaximumPositionCount { get; }
	}
}
