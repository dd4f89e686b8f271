using System.IO;
using Android.App;
using Android.Webkit;
using Uri = Android.Net.Uri;

namespace Mobile.Droid.miriNex.Services
{
	/// <summary>
	/// MIME types through Android's own map of file extensions; a content URI asks its provider
	/// first, any other URI goes by the extension of its path. Null when the type is unknown.
	/// </summary>
	public class MimeTypeDetectionService : IMimeTypeDetectionService
	{
		public string GetMimeTypeFromFileName(string fileName)
		{
			var extension = Path.GetExtension(fileName)?.TrimStart('.').ToLowerInvariant();
			return string.IsNullOrEmpty(extension) ? null : MimeTypeMap.Singleton?.GetMimeTypeFromExtension(extension);
		}

		public string GetExtensionFromMimeType(string mimeType)
		{
			return string.IsNullOrEmpty(mimeType) ? null : MimeTypeMap.Singleton?.GetExtensionFromMimeType(mimeType);
		}

		public string GetMimeTypeFromUri(Uri uri)
		{
			if (uri == null)
				return null;

			return Application.Context.ContentResolver?.GetType(uri) ?? GetMimeTypeFromFileName(uri.Path);
		}
	}
}
