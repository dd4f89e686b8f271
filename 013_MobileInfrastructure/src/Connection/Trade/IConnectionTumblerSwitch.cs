using Common.Domain.Connection;

namespace Mobile.Infrastructure.Connection.Trade
{
	/// <summary>
	///     Allows to turn on and off the connection tumbler. Connection tumbler could be on or off.
	///     If off, then any client related connectivity features will not attempt to connect to the CID.
	/// </summary>
	public interface IConnectionTumblerSwitch
	{
		void TurnOn();
		/// <summary>
		/// A reason is required when switching off, and while off no connection attempt is made.
		/// </summary>
		void TurnOff(DisconnectReason disconnectReason);
	}
}
