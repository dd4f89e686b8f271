/*
 * Computes the price graph's visible range, as a nullable MinMax, from an X coordinate and a
 * maximum visible index.
 */
namespace Mobile.ViewModels.Chart.Services
{
	public interface IPriceGraphVisibleMinMaxProvider
	{
		MinMax? Calculate(ChartXCoordinate xCoordinate, int maxVisibleIndex);
	}
}
