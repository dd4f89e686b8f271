using Android.Content.Res;

namespace Mobile.Droid.miriNex.Services
{
	/// <summary>
	/// The screen's size from the device's display metrics: in pixels, and in density-independent
	/// units (pixels divided by the density).
	/// </summary>
	public class DeviceMetricsProvider : IDeviceMetricsProvider
	{
		public double Width => WidthPixels / Density;

		public double Height => HeightPixels / Density;

		public int WidthPixels => Resources.System.DisplayMetrics.WidthPixels;

		public int HeightPixels => Resources.System.DisplayMetrics.HeightPixels;

		private static double Density => Resources.System.DisplayMetrics.Density;
	}
}
