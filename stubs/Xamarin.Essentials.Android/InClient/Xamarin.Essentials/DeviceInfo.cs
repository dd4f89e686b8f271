using Android.OS;

namespace Xamarin.Essentials
{
    /// <summary>Xamarin.Essentials' <c>DeviceInfo</c> as its Android build answers it, from <see cref="Build"/>. Only what the parts call.</summary>
    public static class DeviceInfo
    {
        public static string Model => Build.Model;

        public static string VersionString => Build.VERSION.Release;

        public static DevicePlatform Platform => DevicePlatform.Android;
    }
}
