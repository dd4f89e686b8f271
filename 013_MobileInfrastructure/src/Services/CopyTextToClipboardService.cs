/*
 * Puts text on the system clipboard through Xamarin.Essentials. CopyToClipboard starts the
 * asynchronous write and returns without waiting for it to finish.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Services;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(ICopyTextToClipboardService))]
    public sealed class CopyTextToClipboardService : ICopyTextToClipboardService
    {
        public void CopyToClipboard(string text)
        {
            Clipboard.SetTextAsync(text);
        }
    }
}
