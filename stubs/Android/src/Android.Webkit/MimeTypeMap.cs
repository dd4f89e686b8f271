namespace Android.Webkit
{
    /// <summary>Android's map between file extensions (lower case, no dot) and MIME types, with the common entries.</summary>
    public sealed class MimeTypeMap : Java.Lang.Object
    {
        /// <summary>
        /// Only these extensions are known here, so any other gives null, where Android's far
        /// larger table gives a type for many more (wav or mkv, say).
        /// </summary>
        private static readonly (string Extension, string MimeType)[] _entries =
        {
            ("txt", "text/plain"), ("html", "text/html"), ("htm", "text/html"), ("csv", "text/comma-separated-values"),
            ("xml", "text/xml"), ("json", "application/json"), ("pdf", "application/pdf"), ("zip", "application/zip"),
            ("doc", "application/msword"), ("docx", "application/vnd.openxmlformats-officedocument.wordprocessingml.document"),
            ("xls", "application/vnd.ms-excel"), ("xlsx", "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet"),
            ("jpg", "image/jpeg"), ("jpeg", "image/jpeg"), ("png", "image/png"), ("gif", "image/gif"), ("bmp", "image/x-ms-bmp"),
            ("webp", "image/webp"), ("heic", "image/heic"), ("mp3", "audio/mpeg"), ("mp4", "video/mp4"), ("3gp", "video/3gpp"),
        };

        private MimeTypeMap()
        {
        }

        public static MimeTypeMap Singleton { get; } = new MimeTypeMap();

        public string GetMimeTypeFromExtension(string extension) =>
            Array.Find(_entries, entry => entry.Extension == extension).MimeType;

        /// <summary>The first extension listed for the type (jpg for image/jpeg).</summary>
        public string GetExtensionFromMimeType(string mimeType) =>
            Array.Find(_entries, entry => entry.MimeType == mimeType).Extension;
    }
}
