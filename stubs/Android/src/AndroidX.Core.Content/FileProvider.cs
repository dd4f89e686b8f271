using Android.Content;

namespace AndroidX.Core.Content
{
    /// <summary>Gives a content: uri for an app file under the authority.</summary>
    public class FileProvider : ContentProvider
    {
        public static Android.Net.Uri GetUriForFile(Context context, string authority, Java.IO.File file) =>
            Android.Net.Uri.Parse("content://" + authority + "/files/" + Uri.EscapeDataString(file.Name));
    }
}
