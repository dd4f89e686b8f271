/*
 * Reads the current package's version name from the package manager once, in the constructor, and
 * exposes it as a fixed string.
 */
using Mobile.Infrastructure.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class ApplicationVersionProvider : IApplicationVersionProvider
    {
        public ApplicationVersionProvider()
        {
            var context = Android.App.Application.Context;
            var packageInfo = context.PackageManager.GetPackageInfo(context.PackageName, 0);
            Version = packageInfo.VersionName;
        }

        public string Version { get; }
    }
}
