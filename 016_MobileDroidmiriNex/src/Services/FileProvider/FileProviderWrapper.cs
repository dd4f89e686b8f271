/*
 * Turns a local file path into a content URI string through AndroidX FileProvider. The authority
 * is the app's package name plus ".fileprovider", which must match the provider declared for the
 * app.
 */
using AndroidApp = Android.App;
using Android.Content;
using AndroidX.Core.Content;
using Java.IO;
using File = Java.IO.File;
using Mobile.Droid.Infrastructure.Services.FileProvider;

namespace Mobile.Droid.miriNex.Services.FileProvider
{
    public class FileProviderWrapper: IFileProviderWrapper
    {
        public string GetUriForFile(string filePath)
        {
            Context applicationContext = AndroidApp::Application.Context;
            string applicationId = AndroidApp::Application.Context.PackageName + ".fileprovider";
            var f = new File(filePath);
            var uri = AndroidX.Core.Content.FileProvider.GetUriForFile(applicationContext, applicationId, f);
            return uri.ToString();
        }
    }
}
