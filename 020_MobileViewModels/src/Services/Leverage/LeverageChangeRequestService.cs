/*
 * Opens the chat app and then sends a fixed, localized request for higher leverage, using the
 * caller's token for both steps. The message is sent only after navigation completes, so if
 * navigation throws or is cancelled, nothing is sent.
 */
using System.Threading.Tasks;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Mobile.Domain.Chat;
using Mobile.Domain.Services.App;
using Mobile.LocalizedStrings;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Services.Leverage
{
    [Export(InstanceKind.Single, typeof(ILeverageChangeRequestService))]
    public class LeverageChangeRequestService : ILeverageChangeRequestService
    {
        private readonly IMultiAppNavigationService _multiAppNavigationService;
        private readonly ISendChatMessageService _sendChatMessageService;

        public LeverageChangeRequestService(ISendChatMessageService sendChatMessageService,
            IMultiAppNavigationService multiAppNavigationService)
        {
            _sendChatMessageService = sendChatMessageService;
            _multiAppNavigationService = multiAppNavigationService;
        }

        public async Task OpenChatAndSendChangeLeverageMessageAsync(IPublicCancellationToken cancellationToken)
        {
            await _multiAppNavigationService.NavigateTo(AppKind.Chat, null, cancellationToken);
            // Each call sends the message again; there is no check for an earlier request.
            await _sendChatMessageService.SendAsync(MobileStrings.LeverageChangeRequestMessage_HelloIWouldLikeToRequestHigherLeverage, cancellationToken);
        }
    }
}
