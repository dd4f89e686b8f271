/*
 * Opens a locally stored attachment in another app, but only after storage read permission is
 * granted. If permission is denied, the denial is logged and the call completes without opening
 * anything or throwing.
 */
using System.Threading.Tasks;
using Android.Content;
using AndroidX.Core.Content;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Mobile.Droid.miriNex.MvxConfiguration;
using Mobile.Domain.Chat.Attachments;
using Mobile.Infrastructure.Services;
using Xamarin.Essentials;
using File = Java.IO.File;
using Uri = Android.Net.Uri;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class DroidAttachmentByFilePathPreviewService : IAttachmentPreviewService
    {
        private static readonly ILogger _logger = LoggerFactory.GetClassLogger(nameof(DroidAttachmentByFilePathPreviewService));
        
        public async Task PreviewAsync(string fileWithPath)
        {
            // The permission prompt is awaited first because the viewer has to read the file from
            // storage, and a false result stops the flow here.
            bool isReadPermissionGranted = await AppPermissionsService.RequestAsync<Permissions.StorageRead>();
            if (isReadPermissionGranted)
            {
                await RequestFile(fileWithPath);
            }
            else
            {
                _logger.Info($"Access to file {fileWithPath} is denied.");
            }
        }

        private static async Task RequestFile(string fileWithPath)
        {
            var file = new ReadOnlyFile(fileWithPath);
            // The path is wrapped as a read-only file and handed to the launcher, which opens it
            // in another app.
            await Launcher.OpenAsync(new OpenFileRequest { File = file });
        }
    }
}
