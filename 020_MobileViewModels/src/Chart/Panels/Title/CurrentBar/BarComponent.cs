/*
 * The parts of a bar: the four open, high, low and close values and the tick volume.
 */
namespace Mobile.ViewModels.Chart.Panels.Title.CurrentBar
{
	public enum BarComponent
	{
		Open,
		High,
		Low,
		Close,
		TickVolume
	}
}
