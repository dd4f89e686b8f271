namespace Mobile.Infrastructure.Connection
{
	/// <summary>
	/// Pings the Elronex server while the application is active.
	/// </summary>
	public interface IElronexActivityPingService
	{
	}
}
