namespace Mobile.Infrastructure.Connection
{
	/// <summary>
	/// Keeps the trading connection on while it is allowed.
	/// </summary>
	public interface IConnectionSupervisor
	{
	}
}
