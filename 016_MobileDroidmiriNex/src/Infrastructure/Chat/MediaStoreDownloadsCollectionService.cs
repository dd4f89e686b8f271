/*
 * Adds, checks and reads files in the shared MediaStore Downloads collection through the
 * application's content resolver. AddFile creates an entry named after the file, with a MIME type
 * from the detection service, writes the bytes into it and returns the new content URI as a
 * string. IsUriAvailable and GetContent accept such strings. When the entry cannot be created or a
 * stream cannot be opened, these methods return null instead of throwing.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Provider;
using Mobile.Droid.miriNex.Services;
using Mobile.Droid.Infrastructure.Chat.Attachments;
using Object = Java.Lang.Object;
using Uri = Android.Net.Uri;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class MediaStoreDownloadsCollectionService : IMediaStoreDownloadsCollectionService
    {
        private readonly ContentResolver _contentResolver;
        private readonly IMimeTypeDetectionService _mimeTypeDetectionService;

        public MediaStoreDownloadsCollectionService(IDroidApplication droidApplication, IMimeTypeDetectionService mimeTypeDetectionService)
        {
            _mimeTypeDetectionService = mimeTypeDetectionService;
            _contentResolver = droidApplication.ContentResolver;
        }
        
        public async Task<string> AddFile(string fileName, byte[] bytes)
        {
            var contentValues = SetContentValues(fileName);
            var collection = MediaStore.Downloads.ExternalContentUri;
            // Insert creates the entry before any bytes exist, and the stream is then opened on
            // the URI it returns.
            var newUri = _contentResolver.Insert(collection, contentValues);
            
            if (newUri == null)
            {
                // Insertion failed
                return null;
            }
            
            var outputStream = _contentResolver.OpenOutputStream(newUri);
            
            try
            {
                if (outputStream == null)
                {
                    return null;
                }

                // The URI is returned only after the write finishes, and the finally block
                // disposes the stream on every path, including when the write throws.
                await outputStream.WriteAsync(bytes, 0, bytes.Length);

                return newUri.ToString();
            }
            finally
            {
                // This tells the SDK to release the file.
                if (outputStream != null)
                {
                    await outputStream.DisposeAsync();
                }
            }
        }
        
        public bool IsUriAvailable(string uri)
        {
            var parsedUri = Uri.Parse(uri);
            if (parsedUri == null)
            {
                return false;
            }

            var cursor = _contentResolver.Query(parsedUri, null, null, null);

            // The cursor is closed once its count has been read.
            try
            {
                // A URI counts as available only when the query returns at least one row, and a
                // null cursor gives false.
                return cursor != null && cursor.Count > 0;
            }
            finally
            {
                cursor?.Close();
            }
        }
        
        public async Task<byte[]> GetContent(string uri)
        {
            var parsedUri = Uri.Parse(uri);
            if (parsedUri == null)
            {
                return null;
            }
            
            var outputStream = _contentResolver.OpenInputStream(parsedUri);
            
            try
            {
                if (outputStream == null)
                {
                    return null;
                }

                // The whole content is buffered in memory and returned as a single array, so
                // memory use grows with the file size.
                await using var memoryStream = new System.IO.MemoryStream(); 
                await outputStream.CopyToAsync(memoryStream);

                return memoryStream.ToArray();
            }
            finally
            {
                if (outputStream != null)
                {
                    await outputStream.DisposeAsync();
                }
            }
        }

        private ContentValues SetContentValues(string fileName)
        {
            var mimeTypeDetectionService = _mimeTypeDetectionService;
            var mimeType = mimeTypeDetectionService.GetMimeTypeFromFileName(fileName);

            var values = new ContentValues();
            // Only the display name and MIME type are set here, and the remaining columns are left
            // to the provider.
            values.Put(MediaStore.IMediaColumns.DisplayName, fileName);
            values.Put(MediaStore.IMediaColumns.MimeType, mimeType);

            return values;
        }
    }
}
