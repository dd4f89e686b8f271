using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Xamarin.Essentials
{
    /// <summary>Xamarin.Essentials' <c>Browser</c> as its Android build answers it: the address goes to the device's
    /// browser (a view intent started from the application). Only what the parts call.</summary>
    public static class Browser
    {
        public static Task OpenAsync(string uri)
        {
            var intent = new Intent(Intent.ActionView, global::Android.Net.Uri.Parse(uri));
            intent.SetFlags(ActivityFlags.ClearTop | ActivityFlags.NewTask);
            Application.Context.StartActivity(intent);
            return Task.CompletedTask;
        }
    }
}
