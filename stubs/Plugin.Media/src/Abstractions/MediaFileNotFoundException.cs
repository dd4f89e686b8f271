// Part of the small stand-in for Xam.Plugin.Media written for this project (see README.md).
namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// The picked file could not be found where the gallery said it was.
    /// </summary>
    public class MediaFileNotFoundException : Exception
    {
        public MediaFileNotFoundException(string path)
            : base($"Unable to locate media file at {path}")
        {
            Path = path;
        }

        public string Path { get; }
    }
}
