/*
 * Logs SSID information through one parameterless call.
 */
namespace Mobile.Infrastructure.Logging
{
	public interface ISSIDInfoLogger
	{
		void LogSSIDInfo();
	}
}
