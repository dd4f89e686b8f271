/*
 * Supplies the public Downloads folder as the storage location for chat attachments.
 */
using Android.OS;
using Environment = Android.OS.Environment;
using Mobile.Domain.Chat.Attachments;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class DroidChatAttachmentStorageLocationProvider : IChatAttachmentStorageLocationProvider
    {
        public string Location { get; }
        
        public DroidChatAttachmentStorageLocationProvider()
        {
            // The path is resolved once, at construction, and Location stays null when the
            // platform returns no directory.
            Location = Environment.GetExternalStoragePublicDirectory(Environment.DirectoryDownloads)?.AbsolutePath;
        }
    }
}
