/*
 * Holds a mutable flag, initially true, telling startup navigation whether the splash screen still
 * needs to be shown.
 */
namespace Mobile.Droid.miriNex.Navigation.Initial
{
    public class StartupNavigationSynchronizationService : IStartupNavigationSynchronizationService
    {
        #region Implementation of IStartupNavigationSynchronizationService

        public bool SplashScreenNavigationRequired { get; set; } = true;

        #endregion
    }
}
