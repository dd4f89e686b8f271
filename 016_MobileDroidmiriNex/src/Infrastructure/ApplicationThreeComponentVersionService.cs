/*
 * Reports the app's version name, read once from the Android package info when the service is
 * constructed. Later package changes are not reflected, because the property initializer runs only
 * at construction.
 */
using Android.App;
using Mobile.ViewModels.Settings;

namespace Mobile.Droid.miriNex.Infrastructure
{
    public class ApplicationThreeComponentVersionService : IApplicationThreeComponentVersionService
    {
        #region Implementation of IApplicationThreeComponentVersionService

        public string Version { get; } = Application.Context
                                                    .PackageManager
                                                    .GetPackageInfo(Application.Context.PackageName, 0)
                                                    .VersionName;

        #endregion
    }
}
