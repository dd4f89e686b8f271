using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Xamarin.Essentials
{
    /// <summary>Xamarin.Essentials' <c>Email</c> as its Android build answers it: a send intent for an e-mail message
    /// (recipients, subject, body), started from the application for the device's mail app. Only what the parts call.</summary>
    public static class Email
    {
        public static Task ComposeAsync(EmailMessage message)
        {
            var intent = new Intent(Intent.ActionSend);
            intent.SetType(message?.BodyFormat == EmailBodyFormat.Html ? "text/html" : "message/rfc822");
            if (!string.IsNullOrEmpty(message?.Body))
            {
                intent.PutExtra(Intent.ExtraText, message.Body);
            }
            if (!string.IsNullOrEmpty(message?.Subject))
            {
                intent.PutExtra(Intent.ExtraSubject, message.Subject);
            }
            if (message?.To?.Count > 0)
            {
                intent.PutExtra(Intent.ExtraEmail, message.To.ToArray());
            }
            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
            return Task.CompletedTask;
        }
    }
}
