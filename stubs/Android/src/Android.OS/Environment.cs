namespace Android.OS
{
    /// <summary>The device's storage: public folders live under APP-DATA/external.</summary>
    public static class Environment
    {
        public static readonly string DirectoryDownloads = "Download";
        public static readonly string DirectoryDocuments = "Documents";
        public static readonly string DirectoryPictures = "Pictures";
        public static readonly string DirectoryDcim = "DCIM";

        public static string ExternalStorageState => "mounted";

        public static Java.IO.File ExternalStorageDirectory => new Java.IO.File(Path.Combine(Android.App.ActivityThread.AppDataDirectory, "external"));

        public static Java.IO.File GetExternalStoragePublicDirectory(string type)
        {
            var path = Path.Combine(ExternalStorageDirectory.Path, type ?? string.Empty);
            // The folder is created here, whereas Android only returns the path and leaves
            // creating it to the caller.
            Directory.CreateDirectory(path);
            return new Java.IO.File(path);
        }
    }
}
