namespace Mobile.Infrastructure.Network
{
	/// <summary>
	/// Контейнер для состояния подключения к сети Интернет
	/// </summary>
	public enum NetworkState
	{
		/// <summary>
		/// Disconnected is zero, so an unset value reads as disconnected.
		/// </summary>
		Disconnected = 0,  // нет подключен; NetworkAccess == Unknown||None,  ConnectionProfiles = Count() == 0 
		ConnectedWifi = 1,           // WiFi | WiMax | Ethernet
		ConnectedData,               // 3G | 4G (nвместо Cell)
	}
}
