/*
 * Opens the store page named by the build configuration's market URL in an external activity.
 * TryGoToStore gives up silently when the URL is null, when it fails to parse, or when no
 * installed activity handles the view intent. It never reports any failure to its caller.
 */
using Android.Content;
using Android.Content.PM;
using Android.Net;
using Uri = Android.Net.Uri;
using Common.Domain.Application.Configuration;
using Mobile.Domain.Application;

namespace Mobile.Droid.miriNex.Infrastructure.App
{
    public class DroidPlatformStoreService : IPlatformStoreService
    {
        private readonly IBuildConfiguration _buildConfiguration;

        public DroidPlatformStoreService(IBuildConfiguration buildConfiguration)
        {
            _buildConfiguration = buildConfiguration;
        }

        public void TryGoToStore()
        {
            string url = _buildConfiguration.MarketUrl;
            if (url == null)
            {
                return;
            }

            var uri = Uri.Parse(url);
            if (uri == null)
            {
                return;
            }
            
            var intent = new Intent(Intent.ActionView, uri);
            // The activity is started from the application context rather than an activity, and
            // Android requires the new-task flag in that case.
            intent.SetFlags(ActivityFlags.NewTask);
            if (CanStartActivity(intent))
            {
                StartActivity(intent);
            }
        }

        private static bool CanStartActivity(Intent intent)
        {
            var packageManager = Android.App.Application.Context.PackageManager;
            if (packageManager == null)
            {
                return false;
            }
            // Zero matching activities means the intent has no handler, so TryGoToStore skips
            // starting it.
            return packageManager.QueryIntentActivities(intent, 0).Count > 0;
        }
        
        private static void StartActivity(Intent intent)
        {
            var appContext = Android.App.Application.Context;
            appContext.StartActivity(intent);
        }
    }
}
