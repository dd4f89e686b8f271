/*
 * Groups two crosshair models, Prime and Measure, for the chart crosshair tool.
 */
namespace Mobile.Domain.Chart.Crosshair
{
	public interface ICrosshairToolModel
	{
		ICrosshairModel Prime { get; }

		ICrosshairModel Measure { get; }
	}
}
