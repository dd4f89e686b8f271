namespace Mobile.ViewModels.Chart.Settings
{
	public interface IMainThreadChartSettingsServiceFromUIThreadAccessor
	{
		/// <summary>
		/// Safe to call many times; creates the service only once.
		/// </summary>
		void CreateInMainThreadIfNotCreated();
	}
}
