/*
 * Supplies the minimum bar width in whole pixels.
 */
namespace Mobile.ViewModels.Chart.Services
{
	public interface IMinBarWidthProvider
	{
		int MinBarWidthInPixels { get; }
	}
}
