namespace Android.Provider
{
    public sealed class MediaStore
    {
        public const string Authority = "media";

        public interface IMediaColumns
        {
            public const string DisplayName = "_display_name";
            public const string MimeType = "mime_type";
            public const string Size = "_size";
            public const string RelativePath = "relative_path";
            public const string Title = "title";
        }

        public sealed class Downloads
        {
            public static Android.Net.Uri ExternalContentUri => Android.Net.Uri.Parse("content://media/external/downloads");
        }
    }
}
