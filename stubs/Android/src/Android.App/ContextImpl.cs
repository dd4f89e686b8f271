using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.OS;
using Android.Views;

namespace Android.App
{
    /// <summary>The one real context: the app's package, resources, theme, files, preferences and system services.</summary>
    internal sealed class ContextImpl : Context
    {
        private readonly Resources.Theme _theme;

        public ContextImpl(Resources resources)
        {
            Resources = resources;
            _theme = resources.NewTheme();
            if (ActivityThread.Manifest?.ThemeStyle != null)
            {
                _theme.ApplyStyle(ActivityThread.Manifest.ThemeStyle, true);
            }
        }

        public override Context ApplicationContext => (Context)ActivityThread.CurrentApplication ?? this;

        public override Resources Resources { get; }

        public override Resources.Theme Theme => _theme;

        public override string PackageName => ActivityThread.Manifest?.PackageName;

        public override PackageManager PackageManager => ActivityThread.PackageManager;

        public override Looper MainLooper => Looper.MainLooper;

        public override ContentResolver ContentResolver => ActivityThread.ContentResolver;

        public override Java.IO.File FilesDir => Directory(Path.Combine(ActivityThread.AppDataDirectory, "files"));

        public override Java.IO.File CacheDir => Directory(Path.Combine(ActivityThread.AppDataDirectory, "cache"));

        public override ApplicationInfo ApplicationInfo => ActivityThread.ApplicationInfo;

        /// <summary>
        /// The mode is ignored, whereas Android throws SecurityException for the world-readable and
        /// world-writeable modes in apps targeting API 24 or later.
        /// </summary>
        public override ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) => SharedPreferencesImpl.Get(name);

        public override Java.Lang.Object GetSystemService(string name) => name switch
        {
            WindowService => (Java.Lang.Object)ShownWindows.WindowManager,
            LayoutInflaterService => LayoutInflater.From(this),
            _ => ActivityThread.GetSystemService(name),
        };

        public override void StartActivity(Intent intent)
        {
            if ((intent.Flags & ActivityFlags.NewTask) == 0 && intent.Component != null)
            {
                throw new Android.Util.AndroidRuntimeException(
                    "Calling startActivity() from outside of an Activity context requires the FLAG_ACTIVITY_NEW_TASK flag.");
            }

            ActivityThread.StartActivity(null, intent, -1);
        }

        public override ComponentName StartService(Intent service) => ActivityThread.StartService(service);

        public override bool StopService(Intent service) => ActivityThread.StopService(service);

        public override void SendBroadcast(Intent intent) => ActivityThread.SendBroadcast(intent);

        public override Context CreateConfigurationContext(Configuration overrideConfiguration)
        {
            var configuration = new Configuration(Resources.Configuration);
            if (overrideConfiguration != null)
            {
                configuration.SetTo(overrideConfiguration);
            }

            return new ContextImpl(new Resources(Resources.Assets, Resources.DisplayMetrics, configuration));
        }

        public override Java.IO.File GetExternalFilesDir(string type) =>
            Directory(Path.Combine(ActivityThread.AppDataDirectory, "external", type ?? string.Empty));

        /// <summary>
        /// Every permission is reported as granted, whereas Android returns Denied for any
        /// permission the app has not been granted.
        /// </summary>
        public override Permission CheckSelfPermission(string permission) => Permission.Granted;

        private static Java.IO.File Directory(string path)
        {
            System.IO.Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }
}
