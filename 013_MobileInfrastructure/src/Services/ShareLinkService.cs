/*
 * Opens the platform share sheet through Xamarin.Essentials, either with plain text or with a link
 * and a title. Both methods complete when the share request task completes.
 */
using Core.Container.Attributes;
using Mobile.ViewModels.Services;
using System.Threading.Tasks;
using Xamarin.Essentials;

namespace Mobile.Infrastructure.Services
{
    [Export(InstanceKind.Single, typeof(IShareLinkService))]
    public class ShareLinkService : IShareLinkService
    {
        public async Task Share(string text)
        {
            await Xamarin.Essentials.Share.RequestAsync(text);
        }

        public async Task Share(string link, string title)
        {
            await Xamarin.Essentials.Share.RequestAsync(new ShareTextRequest
            {
                Uri = link,
                Title = title
            });
        }
    }
}
