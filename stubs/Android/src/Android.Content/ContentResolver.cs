using Android.App;
using Android.Database;
using Android.OS;
using Android.Provider;

namespace Android.Content
{
    /// <summary>
    /// Content the app reaches by URI: file:// paths, and the Downloads collection (content://media/external/downloads/N),
    /// whose items are files under APP-DATA/external/Download.
    /// </summary>
    public class ContentResolver : Java.Lang.Object
    {
        private const string DownloadsPrefix = "content://media/external/downloads";
        private readonly object _lock = new object();
        private readonly Dictionary<string, (string Name, string MimeType)> _items = new Dictionary<string, (string, string)>();

        public const string SchemeContent = "content";
        public const string SchemeFile = "file";

        public Android.Net.Uri Insert(Android.Net.Uri url, ContentValues values)
        {
            // Other URIs give null here, whereas Android's ContentResolver.insert throws
            // IllegalArgumentException for a URL with no provider.
            if (!url.ToString().StartsWith(DownloadsPrefix, StringComparison.Ordinal))
            {
                return null;
            }

            var name = values?.GetAsString(MediaStore.IMediaColumns.DisplayName) ?? "download";
            lock (_lock)
            {
                Directory.CreateDirectory(DownloadsDirectory);
                var unique = name;
                for (var n = 1; File.Exists(Path.Combine(DownloadsDirectory, unique)); n++)
                {
                    unique = Path.GetFileNameWithoutExtension(name) + " (" + n + ")" + Path.GetExtension(name);
                }

                File.WriteAllBytes(Path.Combine(DownloadsDirectory, unique), Array.Empty<byte>());
                var uri = DownloadsPrefix + "/" + (_items.Count + 1);
                _items[uri] = (unique, values?.GetAsString(MediaStore.IMediaColumns.MimeType));
                return Android.Net.Uri.Parse(uri);
            }
        }

        public Stream OpenInputStream(Android.Net.Uri uri)
        {
            var path = PathOf(uri);
            return path != null && File.Exists(path) ? File.OpenRead(path) : throw new Java.IO.FileNotFoundException("No content provider: " + uri);
        }

        public Stream OpenOutputStream(Android.Net.Uri uri)
        {
            var path = PathOf(uri) ?? throw new Java.IO.FileNotFoundException("No content provider: " + uri);
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            return File.Create(path);
        }

        /// <summary>
        /// Selection, its arguments, sort order, query bundle and cancellation signal are all
        /// ignored here; Android passes them to the provider.
        /// </summary>
        public ICursor Query(Android.Net.Uri uri, string[] projection, string selection, string[] selectionArgs, string sortOrder) => Query(uri, projection);

        public ICursor Query(Android.Net.Uri uri, string[] projection, Bundle queryArgs, CancellationSignal cancellationSignal) => Query(uri, projection);

        public string GetType(Android.Net.Uri url)
        {
            lock (_lock)
            {
                return _items.TryGetValue(url.ToString(), out var item) ? item.MimeType : null;
            }
        }

        /// <summary>
        /// Empty here, so nothing is persisted; Android records the grant and throws
        /// SecurityException when no persistable grant is held.
        /// </summary>
        public void TakePersistableUriPermission(Android.Net.Uri uri, ActivityFlags modeFlags)
        {
        }

        private static string DownloadsDirectory => Path.Combine(ActivityThread.AppDataDirectory, "external", "Download");

        private ICursor Query(Android.Net.Uri uri, string[] projection)
        {
            var path = PathOf(uri);
            if (path == null || !File.Exists(path))
            {
                return null;
            }

            var columns = projection ?? new[] { OpenableColumns.DisplayName, OpenableColumns.Size, MediaStore.IMediaColumns.MimeType };
            var cursor = new MatrixCursor(columns);
            cursor.AddRow(columns.Select(c => c switch
            {
                OpenableColumns.DisplayName => (object)Path.GetFileName(path),
                OpenableColumns.Size => new FileInfo(path).Length,
                MediaStore.IMediaColumns.MimeType => GetType(uri),
                _ => null,
            }).ToArray());
            return cursor;
        }

        private string PathOf(Android.Net.Uri uri)
        {
            if (uri == null)
            {
                return null;
            }

            if (uri.Scheme == SchemeFile)
            {
                return uri.Path;
            }

            lock (_lock)
            {
                return _items.TryGetValue(uri.ToString(), out var item) ? Path.Combine(DownloadsDirectory, item.Name) : null;
            }
        }
    }
}
