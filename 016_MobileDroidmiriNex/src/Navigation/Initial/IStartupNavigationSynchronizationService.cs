/*
 * Settable flag that says whether startup navigation must go through the splash screen.
 */
namespace Mobile.Droid.miriNex.Navigation.Initial
{
	public interface IStartupNavigationSynchronizationService
	{
		bool SplashScreenNavigationRequired { get; set; }
	}
}
