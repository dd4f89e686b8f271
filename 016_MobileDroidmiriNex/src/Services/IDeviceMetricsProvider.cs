/*
 * Screen width and height, both as double values and as whole pixel counts.
 */
namespace Mobile.Droid.miriNex.Services
{
	public interface IDeviceMetricsProvider
	{
		double Width { get; }

		double Height { get; }

		int WidthPixels { get; }

		int HeightPixels { get; }
	}
}
