/*
 * Provides the spot price range as a nullable MinMax.
 */
using Mobile.ViewModels.Chart.NewDrawings.UIThreadDrawings;

namespace Mobile.ViewModels.Chart.Services
{
	public interface ISpotMinMaxProvider
	{
		MinMax? GetSpotMinMax();
	}
}
