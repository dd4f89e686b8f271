namespace Mobile.Infrastructure.Localization
{
	/// <summary>
	/// Pushes the current culture to every thread, not only the calling one.
	/// </summary>
	public interface IMobileLocalizationService
	{
		/// <summary>
		/// This method applies the current culture to all application's threads.
		/// </summary>
		void ApplyCultureSettingsToAllThreads();
	}
}
