using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Xamarin.Essentials
{
    /// <summary>Xamarin.Essentials' <c>Share</c> as its Android build answers it: the text (and link) go in a send intent,
    /// offered through the system's chooser started from the application. Only what the parts call.</summary>
    public static class Share
    {
        public static Task RequestAsync(string text) => RequestAsync(new ShareTextRequest(text));

        public static Task RequestAsync(ShareTextRequest request)
        {
            var items = new List<string>();
            if (!string.IsNullOrWhiteSpace(request.Text))
            {
                items.Add(request.Text);
            }
            if (!string.IsNullOrWhiteSpace(request.Uri))
            {
                items.Add(request.Uri);
            }

            var intent = new Intent(Intent.ActionSend);
            intent.SetType("text/plain");
            intent.PutExtra(Intent.ExtraText, string.Join(Environment.NewLine, items));
            if (!string.IsNullOrWhiteSpace(request.Subject))
            {
                intent.PutExtra(Intent.ExtraSubject, request.Subject);
            }

            var chooser = Intent.CreateChooser(intent, request.Title ?? string.Empty);
            chooser.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
            Application.Context.StartActivity(chooser);
            return Task.CompletedTask;
        }
    }
}
