namespace Common.Indicators.Attributes
{
	/// <summary>
	/// Group an indicator is listed under in the indicator menu.
	/// </summary>
	public enum IndicatorGroupType
	{
		Trend,
		Oscillators,
		Volatility,
		Volume,
		Other,
		Custom,
		Hidden,
		Overlays,
		AdditionalAlgorithms
	}
}
