using Android.App;

namespace Xamarin.Essentials
{
    /// <summary>Xamarin.Essentials' <c>FileSystem</c> as its Android build answers it: the app's private folders. Only what the parts call.</summary>
    public static class FileSystem
    {
        public static string AppDataDirectory => Application.Context.FilesDir.AbsolutePath;

        public static string CacheDirectory => Application.Context.CacheDir.AbsolutePath;
    }
}
