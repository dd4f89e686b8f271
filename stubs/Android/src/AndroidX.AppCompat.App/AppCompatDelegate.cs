/*
 * DefaultNightMode is only stored here; AndroidX also restyles running activities.
 */
namespace AndroidX.AppCompat.App
{
    /// <summary>AppCompat's process-wide switches.</summary>
    public class AppCompatDelegate : Java.Lang.Object
    {
        public const int ModeNightFollowSystem = -1;
        public const int ModeNightNo = 1;
        public const int ModeNightYes = 2;

        internal static readonly AppCompatDelegate Instance = new AppCompatDelegate();

        public static bool CompatVectorFromResourcesEnabled { get; set; }

        public static int DefaultNightMode { get; set; } = ModeNightFollowSystem;
    }
}
