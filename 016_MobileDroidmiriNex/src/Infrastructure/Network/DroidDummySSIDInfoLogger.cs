using Mobile.Infrastructure.Logging;

namespace Mobile.Droid.miriNex.Infrastructure.Network
{
	/// <summary>
	/// Logs nothing: on Android the Wi-Fi network name is not read.
	/// </summary>
	public class DroidDummySSIDInfoLogger : ISSIDInfoLogger
	{
		public void LogSSIDInfo()
		{
		}
	}
}
