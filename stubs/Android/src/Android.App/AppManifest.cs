/*
 * Parses AndroidManifest.xml as plain XML at run time and maps its class names to .NET types by
 * reflection over the loaded assemblies, whereas Android reads the compiled binary manifest when
 * the package is installed.
 */
using System.Reflection;
using System.Xml.Linq;
using Android.Runtime;

namespace Android.App
{
    /// <summary>What the host reads from the app's AndroidManifest.xml: package, version, the Application class, the launcher activity, the theme.</summary>
    public sealed class AppManifest
    {
        private static readonly XNamespace AndroidNs = "http://schemas.android.com/apk/res/android";

        public string PackageName { get; set; } = "app";

        public string VersionName { get; set; } = "1.0";

        public int VersionCode { get; set; } = 1;

        public int MinSdkVersion { get; set; } = 21;

        public int TargetSdkVersion { get; set; } = 30;

        /// <summary>The Application subclass (android:name of &lt;application&gt;), or null for Application itself.</summary>
        public Type ApplicationType { get; set; }

        /// <summary>The activity with the MAIN action and LAUNCHER category.</summary>
        public Type LauncherActivity { get; set; }

        /// <summary>The application's android:theme style name, without "@style/".</summary>
        public string ThemeStyle { get; set; }

        /// <summary>Theme style names of activities declared with android:theme.</summary>
        public Dictionary<Type, string> ActivityThemes { get; } = new Dictionary<Type, string>();

        /// <summary>The application's &lt;meta-data&gt; name/value pairs.</summary>
        public Dictionary<string, string> MetaData { get; } = new Dictionary<string, string>();

        /// <summary>
        /// Reads a manifest. Class names (android:name, relative ones from the package) are looked up among the loaded
        /// assemblies by [Register], [Activity(Name)], [Application(Name)] or the .NET full name.
        /// </summary>
        public static AppManifest Load(string path)
        {
            var root = XDocument.Load(path).Root ?? throw new Java.Lang.IllegalArgumentException("Empty manifest: " + path);
            var manifest = new AppManifest
            {
                PackageName = (string)root.Attribute("package") ?? "app",
                VersionName = (string)root.Attribute(AndroidNs + "versionName") ?? "1.0",
                VersionCode = int.TryParse((string)root.Attribute(AndroidNs + "versionCode"), out var code) ? code : 1,
            };
            var sdk = root.Element("uses-sdk");
            if (sdk != null)
            {
                // Without a uses-sdk value these stay 21 and 30, whereas Android treats a missing
                // minSdkVersion as 1 and a missing targetSdkVersion as equal to minSdkVersion.
                manifest.MinSdkVersion = int.TryParse((string)sdk.Attribute(AndroidNs + "minSdkVersion"), out var min) ? min : manifest.MinSdkVersion;
                manifest.TargetSdkVersion = int.TryParse((string)sdk.Attribute(AndroidNs + "targetSdkVersion"), out var target) ? target : manifest.TargetSdkVersion;
            }

            var application = root.Element("application");
            if (application == null)
            {
                return manifest;
            }

            var applicationName = (string)application.Attribute(AndroidNs + "name");
            manifest.ApplicationType = applicationName == null ? null : manifest.FindClass(applicationName)
                ?? throw new Java.Lang.ClassNotFoundException("Application class not found: " + applicationName);
            manifest.ThemeStyle = StyleName((string)application.Attribute(AndroidNs + "theme"));
            foreach (var meta in application.Elements("meta-data"))
            {
                // Only android:value is read, so an entry given with android:resource stores null,
                // whereas Android's meta-data Bundle holds that resource's id.
                manifest.MetaData[(string)meta.Attribute(AndroidNs + "name") ?? string.Empty] = (string)meta.Attribute(AndroidNs + "value");
            }

            foreach (var activity in application.Elements("activity").Concat(application.Elements("activity-alias")))
            {
                var name = (string)activity.Attribute(AndroidNs + "name") ?? (string)activity.Attribute(AndroidNs + "targetActivity");
                var type = name == null ? null : manifest.FindClass(name);
                if (type == null)
                {
                    continue;
                }

                var theme = StyleName((string)activity.Attribute(AndroidNs + "theme"));
                if (theme != null)
                {
                    manifest.ActivityThemes[type] = theme;
                }

                var launcher = activity.Elements("intent-filter").Any(f =>
                    f.Elements("action").Any(a => (string)a.Attribute(AndroidNs + "name") == Android.Content.Intent.ActionMain) &&
                    f.Elements("category").Any(c => (string)c.Attribute(AndroidNs + "name") == Android.Content.Intent.CategoryLauncher));
                if (launcher && manifest.LauncherActivity == null)
                {
                    manifest.LauncherActivity = type;
                }
            }

            return manifest;
        }

        /// <summary>The .NET type of a Java class name from the manifest.</summary>
        public Type FindClass(string name)
        {
            var javaName = name.StartsWith(".", StringComparison.Ordinal) ? PackageName + name : name;
            foreach (var type in AllTypes())
            {
                if (type.FullName == javaName || type.FullName == name
                    || type.GetCustomAttribute<RegisterAttribute>(false)?.Name?.Replace('/', '.') == javaName
                    || type.GetCustomAttribute<ActivityAttribute>(false)?.Name == javaName
                    || type.GetCustomAttribute<ApplicationAttribute>(false)?.Name == javaName
                    || type.GetCustomAttribute<ServiceAttribute>(false)?.Name == javaName)
                {
                    return type;
                }
            }

            return null;
        }

        private static string StyleName(string text) => text == null ? null : text.StartsWith("@style/", StringComparison.Ordinal) ? text.Substring(7) : text.TrimStart('@');

        private static IEnumerable<Type> AllTypes()
        {
            foreach (var assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                Type[] types;
                try
                {
                    types = assembly.GetTypes();
                }
                catch (ReflectionTypeLoadException e)
                {
                    types = e.Types.Where(t => t != null).ToArray();
                }

                foreach (var type in types)
                {
                    yield return type;
                }
            }
        }
    }
}
