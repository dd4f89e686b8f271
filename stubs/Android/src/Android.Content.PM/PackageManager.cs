using Android.App;

namespace Android.Content.PM
{
    /// <summary>
    /// Knows this one app (from its manifest) and, for intents that leave the app, a device that has a browser,
    /// a mail app, a store and a share target.
    /// </summary>
    public class PackageManager : Java.Lang.Object
    {
        public class NameNotFoundException : Java.Lang.Exception
        {
            public NameNotFoundException(string name)
                : base(name)
            {
            }
        }

        /// <summary>
        /// Flags are ignored, and any package but this app's throws NameNotFoundException, whereas
        /// Android answers for every installed package.
        /// </summary>
        public PackageInfo GetPackageInfo(string packageName, PackageInfoFlags flags)
        {
            var manifest = ActivityThread.Manifest;
            if (packageName != manifest.PackageName)
            {
                throw new NameNotFoundException(packageName);
            }

            return new PackageInfo
            {
                PackageName = manifest.PackageName,
                VersionName = manifest.VersionName,
                VersionCode = manifest.VersionCode,
                LongVersionCode = manifest.VersionCode,
                ApplicationInfo = ActivityThread.ApplicationInfo,
            };
        }

        public PackageInfo GetPackageInfo(string packageName, int flags) => GetPackageInfo(packageName, (PackageInfoFlags)flags);

        public Intent GetLaunchIntentForPackage(string packageName)
        {
            var manifest = ActivityThread.Manifest;
            if (packageName != manifest.PackageName || manifest.LauncherActivity == null)
            {
                return null;
            }

            var intent = new Intent(Intent.ActionMain);
            intent.AddCategory(Intent.CategoryLauncher);
            intent.SetPackage(packageName);
            intent.Component = new ComponentName(packageName, Java.Lang.Class.FromType(manifest.LauncherActivity).Name) { Type = manifest.LauncherActivity };
            return intent;
        }

        /// <summary>
        /// Ignores flags and returns at most one match, whereas Android lists every activity whose
        /// intent filter matches.
        /// </summary>
        public IList<ResolveInfo> QueryIntentActivities(Intent intent, PackageInfoFlags flags)
        {
            var result = new List<ResolveInfo>();
            if (intent.Component != null)
            {
                result.Add(Resolve(intent.Component.PackageName, intent.Component.ClassName));
            }
            else if (ActivityThread.DescribeExternal(intent) != null)
            {
                result.Add(Resolve("device", intent.Action));
            }

            return result;
        }

        public IList<ResolveInfo> QueryIntentActivities(Intent intent, int flags) => QueryIntentActivities(intent, (PackageInfoFlags)flags);

        public ResolveInfo ResolveActivity(Intent intent, PackageInfoFlags flags) => QueryIntentActivities(intent, flags).FirstOrDefault();

        /// <summary>
        /// Always false, unlike Android, which reports the features the device has.
        /// </summary>
        public bool HasSystemFeature(string name) => false;

        /// <summary>
        /// Always Granted, unlike Android, which returns Denied for a permission the package does
        /// not hold.
        /// </summary>
        public Permission CheckPermission(string permName, string packageName) => Permission.Granted;

        private static ResolveInfo Resolve(string packageName, string name) =>
            new ResolveInfo { ActivityInfo = new ActivityInfo { PackageName = packageName, Name = name }, IsDefault = true };
    }
}
