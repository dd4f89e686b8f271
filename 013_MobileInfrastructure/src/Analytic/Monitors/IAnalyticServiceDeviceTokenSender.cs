namespace Mobile.Infrastructure.Analytic.Monitors
{
	/// <summary>
	/// Sends the device's push token to analytics; resolving it starts the sending.
	/// </summary>
	public interface IAnalyticServiceDeviceTokenSender
	{
	}
}
