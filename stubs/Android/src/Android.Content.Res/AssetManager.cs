namespace Android.Content.Res
{
    /// <summary>The app's assets: files under the Assets folder beside the resources folder.</summary>
    public sealed class AssetManager : Java.Lang.Object
    {
        /// <summary>
        /// Assets are read from a disk folder beside the resources, not from the app package as on
        /// Android.
        /// </summary>
        public static string AssetsDirectory => Path.Combine(Path.GetDirectoryName(Android.Runtime.ResourceTable.ResourcesDirectory.TrimEnd('/', '\\')) ?? string.Empty, "Assets");

        public Stream Open(string fileName)
        {
            var path = Path.Combine(AssetsDirectory, fileName);
            if (!File.Exists(path))
            {
                throw new Java.IO.FileNotFoundException(fileName);
            }

            return File.OpenRead(path);
        }

        public string[] List(string path)
        {
            var directory = Path.Combine(AssetsDirectory, path ?? string.Empty);
            return Directory.Exists(directory) ? Directory.GetFileSystemEntries(directory).Select(Path.GetFileName).ToArray() : Array.Empty<string>();
        }
    }
}
