/*
 * Shows an attachment identified by a URI string. The string is parsed, turned into a view intent
 * typed with the detected MIME type, wrapped in a system chooser and started from the application
 * context. PreviewAsync returns an already completed task, so callers do not wait for the viewer.
 */
using System.Threading.Tasks;
using Android.Content;
using Android.Net;
using Core.Framework.Extension.Application;
using Mobile.Droid.miriNex.Services;
using Mobile.Domain.Chat.Attachments;
using Xamarin.Essentials;
using Uri = Android.Net.Uri;

namespace Mobile.Droid.miriNex.Infrastructure.Chat
{
    public class DroidAttachmentByUriPreviewService : IAttachmentPreviewService
    {
        private readonly IMimeTypeDetectionService _mimeTypeDetectionService;

        public DroidAttachmentByUriPreviewService(IMimeTypeDetectionService mimeTypeDetectionService)
        {
            _mimeTypeDetectionService = mimeTypeDetectionService;
        }

        public Task PreviewAsync(string uri)
        {
            var parsedUri = Uri.Parse(uri);

            StartActivity(CreateChooserIntent(CreateIntent(parsedUri)));

            return Task.CompletedTask;
        }

        private Intent CreateIntent(Uri uri)
        {
            var intent = new Intent(Intent.ActionView);
            
            intent.SetDataAndType(uri, _mimeTypeDetectionService.GetMimeTypeFromUri(uri));
            // The read grant lets the app picked in the chooser read the URI, which it could not
            // otherwise access.
            intent.SetFlags(ActivityFlags.GrantReadUriPermission);

            return intent;
        }

        private static Intent CreateChooserIntent(Intent intent)
        {
            var chooserIntent = Intent.CreateChooser(intent, string.Empty);
            
            // NewTask is needed because the chooser is started from the application context rather
            // than from an activity. The chooser is created with an empty title.
            chooserIntent?.AddFlags(ActivityFlags.NewTask | ActivityFlags.ClearTop | ActivityFlags.LaunchAdjacent);

            return chooserIntent;
        }

        private static void StartActivity(Intent chooserIntent)
        {
            Platform.AppContext.StartActivity(chooserIntent);
        }
    }
}
