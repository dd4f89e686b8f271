namespace Mobile.ViewModels.Chart.Settings
{
	public interface IMainThreadChartSettingsServiceFromUIThreadAccessor
	{
		/// <summary>
		/// Creates the service only once; each call has it send its initial settings again.
		/// </summary>
		void CreateInMainThreadIfNotCreated();
	}
}
