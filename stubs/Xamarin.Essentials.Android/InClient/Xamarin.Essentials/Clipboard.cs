using System.Threading.Tasks;
using Android.App;
using Android.Content;

namespace Xamarin.Essentials
{
    /// <summary>Xamarin.Essentials' <c>Clipboard</c> as its Android build answers it: the text goes on the device's
    /// clipboard as a plain-text clip. Only what the parts call.</summary>
    public static class Clipboard
    {
        public static Task SetTextAsync(string text)
        {
            var clipboard = (ClipboardManager)Application.Context.GetSystemService(Context.ClipboardService);
            clipboard.PrimaryClip = ClipData.NewPlainText("Text", text ?? string.Empty);
            return Task.CompletedTask;
        }
    }
}
