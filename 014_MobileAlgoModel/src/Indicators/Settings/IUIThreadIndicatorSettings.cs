namespace Mobile.AlgoModel.Indicators.Settings
{
	/// <summary>
	/// Settings of one indicator as the UI thread holds them; updated through
	/// IMutableIndicatorSettings.
	/// </summary>
	public interface IUIThreadIndicatorSettings : IIndicatorSettings, IMutableIndicatorSettings
	{
	}
}
