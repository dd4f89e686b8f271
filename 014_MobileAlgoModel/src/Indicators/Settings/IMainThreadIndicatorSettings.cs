namespace Mobile.AlgoModel.Indicators.Settings
{
	/// <summary>
	/// Settings of one indicator as the main thread holds them; updated through
	/// IMutableIndicatorSettings.
	/// </summary>
	public interface IMainThreadIndicatorSettings : IIndicatorSettings, IMutableIndicatorSettings
	{
	}
}
