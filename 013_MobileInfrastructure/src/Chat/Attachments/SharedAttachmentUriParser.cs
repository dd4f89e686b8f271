using System;
using System.Threading.Tasks;
using Core.Framework.Extension.Cancellation;
using Mobile.ViewModels.Apps.ChatApp;
using Mobile.ViewModels.Navigation;

namespace Mobile.Infrastructure.Chat.Attachments
{
    public abstract class SharedAttachmentUriParser : ISharedAttachmentUriParser
    {
        private readonly IMultiAppBackStackService _multiAppBackStackService;

        protected SharedAttachmentUriParser(IMultiAppBackStackService multiAppBackStackService)
        {
            _multiAppBackStackService = multiAppBackStackService;
        }

        public abstract Task<IBackStackConfiguration> ParseAsync(String attachmentUri);

        protected async Task<IBackStackConfiguration> CreateBackStackConfiguration(String attachmentUri)
        {
            var parameters = new ChatAppViewModelParameters
            {
                AttachmentUri = attachmentUri,
            };

            return await _multiAppBackStackService.GetBackStack(Domain.Services.App.AppKind.Chat, parameters, PublicCancellationToken.None);
        }
    }
}
