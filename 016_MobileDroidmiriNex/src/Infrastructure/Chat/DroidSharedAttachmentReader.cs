/*
 * Turns a content URI shared from another app into an in-memory file holding a name and its bytes.
 * GetFile first checks a per-URI cache whose entry is removed when read. On a miss it reads the
 * display name and full content through the content resolver and stores the result there. So the
 * first request loads, the second returns the cached file, and the third loads again. Any failure
 * while loading is logged and yields null. The name falls back to the URI path's last component,
 * with an extension taken from the URI's MIME type.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Android.Content;
using Android.Database;
using Android.Net;
using Android.Provider;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Java.IO;
using Mobile.Domain.Chat.Attachments;
using Mobile.Domain.Services.Files;
using Mobile.Droid.miriNex.Services;
using File = Java.IO.File;
using Uri = Android.Net.Uri;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class DroidSharedAttachmentReader : ISharedAttachmentReader
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger("DroidSharedAttachmentReader");

        private readonly ContentResolver _contentResolver;
        private readonly IMimeTypeDetectionService _mimeTypeDetectionService;
        /// <summary>
        /// Holds each loaded file only until its first read from the cache, so one load serves at
        /// most one extra request.
        /// </summary>
        private readonly Dictionary<string, IFile> _singleUseCache = new Dictionary<string, IFile>();

        public DroidSharedAttachmentReader(IDroidApplication droidApplication, IMimeTypeDetectionService mimeTypeDetectionService)
        {
            _mimeTypeDetectionService = mimeTypeDetectionService;
            _contentResolver = droidApplication.ContentResolver;
        }

        public IFile GetFile(string uri)
        {
            var fileFromCache = GetFromCache(uri);
            if (fileFromCache != null)
            {
                return fileFromCache;
            }

            return GetFromContentResolver(uri);
        }

        private IFile GetFromCache(string uri)
        {
            // When the URI is absent, file stays null and GetFile falls through to the content
            // resolver.
            if (_singleUseCache.TryGetValue(uri, out var file))
            {
                _singleUseCache.Remove(uri);
            }

            return file;
        }

        private IFile GetFromContentResolver(string uri)
        {
            try
            {
                var nativeUri = ParseUri(uri);
                string fileName = GetFileName(nativeUri);
                byte[] fileData = GetFileData(nativeUri);
                var file = CreateFile(fileName, fileData);
                // GetFile only reaches this after a cache miss, so the key is not present and Add
                // does not hit a duplicate.
                AddToCache(uri, file);
                return file;
            }
            catch (Exception e)
            {
                _logger.Warn(e, $"Exception on load file by uri: [{uri}]");
                _logger.Error("Could not load a file for sharing from other apps");
                return null;
            }
        }

        private Uri ParseUri(string uri)
        {
            Uri nativeUri = Uri.Parse(uri);
            if (nativeUri == null)
            {
                throw new Exception("Could not parse uri");
            }

            return nativeUri;
        }

        private string GetFileName(Uri uri)
        {
            try
            {
                return GetFileNameWithContentResolver(uri);
            }
            catch (Exception)
            {
                _logger.Info("CTXM-9019 Could not get file name with contentResolver, will try to extract name from uri");

                // The path fallback is tried only after the resolver query fails. If it also
                // yields no name, throw rethrows the original resolver exception with its stack
                // trace.
                string fileName = GetFileNameFromUri(uri);
                if (fileName.HasChars())
                {
                    return fileName;
                }

                throw;
            }
        }

        private string GetFileNameWithContentResolver(Uri uri)
        {
            ICursor cursor = null;
            try
            {
                // Projects only the display-name column, and only the first row is read below.
                cursor = _contentResolver.Query(uri, new[] {OpenableColumns.DisplayName}, null, null, null);
                if (cursor == null)
                {
                    throw new Exception("Could not query cursor");
                }

                var indexFileName = cursor.GetColumnIndex(OpenableColumns.DisplayName);
                if (cursor.MoveToFirst())
                {
                    string fileName = cursor.GetString(indexFileName);
                    if (fileName == null)
                    {
                        throw new Exception("Could not get file name from cursor");
                    }
                    return fileName;
                }

                // An empty cursor is also treated as failure, so GetFileName can try the path
                // fallback.
                throw new Exception("Could not get file name from cursor");
            }
            finally
            {
                // The finally block closes the cursor on every path, including each throw above.
                cursor?.Close();
            }
        }

        private string GetFileNameFromUri(Uri uri)
        {
            if (uri.Path == null)
            {
                return null;
            }

            // Java File is used only to take the last path component as the name; nothing is
            // opened on disk.
            using (var file = new File(uri.Path))
            {
                string fileName = file.Name;
                // A name is returned only when an extension can be derived. If the service maps
                // image/jpeg to jpg, path /x/123 gives 123.jpg. Path /x/a.pdf with extension pdf
                // stays a.pdf. With no MIME type the result is null even though a name exists.
                if (fileName.HasChars())
                {
                    string extension = GetExtensionFromUri(uri);
                    if (extension.HasChars())
                    {
                        if (!fileName.EndsWith(extension))
                        {
                            fileName = $"{fileName}.{extension}";
                            _logger.Info("HandleIntent fileName: " + fileName);
                        }

                        return fileName;
                    }
                }

                return null;
            }
        }

        private string GetExtensionFromUri(Uri uri)
        {
            var mimeType = _mimeTypeDetectionService.GetMimeTypeFromUri(uri);
            if (!mimeType.HasChars())
            {
                return null;
            }

            return _mimeTypeDetectionService.GetExtensionFromMimeType(mimeType);
        }

        private byte[] GetFileData(Uri uri)
        {
            using (var inputStream = _contentResolver.OpenInputStream(uri))
            {
                // A null stream is turned into an exception so that GetFromContentResolver's catch
                // returns null.
                if (inputStream == null)
                {
                    throw new Exception("Could not open input stream");
                }

                using (var outputStream = new MemoryStream())
                {
                    // The entire content is copied into memory, so memory use grows with the size
                    // of the shared file.
                    inputStream.CopyTo(outputStream);
                    return outputStream.ToArray();
                }
            }
        }

        private static Mobile.Domain.Services.Files.File CreateFile(string fileName, byte[] fileData)
        {
            return new Mobile.Domain.Services.Files.File(fileName, fileData);
        }

        private void AddToCache(string uri, IFile file)
        {
            _singleUseCache.Add(uri, file);
        }
    }
}
