// Part of the small stand-in for Xam.Plugin.Media written for this project (see README.md).
namespace Plugin.Media.Abstractions
{
    /// <summary>
    /// A taken or picked file: its path and a way to open it. Each GetStream opens a new stream;
    /// after Dispose no stream can be opened.
    /// </summary>
    public sealed class MediaFile : IDisposable
    {
        private readonly Func<Stream> _streamGetter;
        private bool _isDisposed;

        public MediaFile(string path, Func<Stream> streamGetter)
        {
            Path = path;
            _streamGetter = streamGetter;
        }

        public string Path { get; }

        public Stream GetStream()
        {
            if (_isDisposed)
                throw new ObjectDisposedException(nameof(MediaFile));

            return _streamGetter();
        }

        public void Dispose()
        {
            _isDisposed = true;
        }
    }
}
