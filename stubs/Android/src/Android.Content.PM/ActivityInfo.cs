namespace Android.Content.PM
{
    /// <summary>
    /// Derives straight from Java.Lang.Object, while Android's ActivityInfo comes through
    /// ComponentInfo and PackageItemInfo, which give it Name and PackageName.
    /// </summary>
    public class ActivityInfo : Java.Lang.Object
    {
        public string Name { get; set; }

        public string PackageName { get; set; }

        public ScreenOrientation ScreenOrientation { get; set; } = ScreenOrientation.Unspecified;

        public LaunchMode LaunchMode { get; set; }
    }
}
