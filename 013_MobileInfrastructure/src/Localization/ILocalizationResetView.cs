namespace Mobile.Infrastructure.Localization
{
	/// <summary>
	/// Views implement this to refresh platform text after the culture changes.
	/// </summary>
	public interface ILocalizationResetView
	{
		/// <summary>
		/// Let view to update the localization of your platform-specific localization key's (UILabel, and etc.)
		/// </summary>
		void ResetLocalization();
	}
}
