namespace Mobile.Infrastructure.Connection.Trade
{
	/// <summary>
	/// Turns the Copy connection on and off.
	/// </summary>
	public interface ICopyConnectionTumblerSwitch : IConnectionTumblerSwitch
	{
	}
}
