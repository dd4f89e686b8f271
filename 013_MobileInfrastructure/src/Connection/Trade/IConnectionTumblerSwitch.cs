using Common.Domain.Connection;

namespace Mobile.Infrastructure.Connection.Trade
{
	/// <summary>
	/// Turns the trading connection on and off.
	/// </summary>
	public interface IConnectionTumblerSwitch
	{
		void TurnOn();

		void TurnOff(DisconnectReason disconnectReason);
	}
}
