/*
 * Maps between MIME types and file extensions, and finds the MIME type for a file name or an
 * Android Uri.
 */
using Android.Net;
using Uri = Android.Net.Uri;

namespace Mobile.Droid.miriNex.Services
{
	public interface IMimeTypeDetectionService
	{
		string GetMimeTypeFromFileName(string fileName);

		string GetExtensionFromMimeType(string mimeType);

		string GetMimeTypeFromUri(Uri uri);
	}
}
