namespace Mobile.ViewModels.Chart.Settings.Period
{
	public enum PeriodSelectorTabKind
	{
		/// <summary>
		/// Second, minute, seconds, hourly, daily, weekly and monthly
		/// </summary>
		Standard,
		
		/// <summary>
		/// Non-standard period kinds.
		/// </summary>
		Tick,
		
		Renko,
		
		Range
	}
}
