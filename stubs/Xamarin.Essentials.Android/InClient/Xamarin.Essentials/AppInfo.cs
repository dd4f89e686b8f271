using Android.App;

namespace Xamarin.Essentials
{
    /// <summary>Xamarin.Essentials' <c>AppInfo</c> as its Android build answers it. Only what the parts call.</summary>
    public static class AppInfo
    {
        public static string PackageName => Application.Context.PackageName;
    }
}
