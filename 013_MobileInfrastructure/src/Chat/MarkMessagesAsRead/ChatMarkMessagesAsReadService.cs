using System.Linq;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.Extensions;
using Common.Domain.Parameters;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Mobile.Domain.Chat;

namespace Mobile.Infrastructure.Chat.MarkMessagesAsRead
{
    [Export(InstanceKind.Single, typeof(IChatMarkMessagesAsReadService))]
    public class ChatMarkMessagesAsReadService : ReadyStatusWrapper, IChatMarkMessagesAsReadService
    {
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IServerParametersService _serverParametersService;
        private readonly IUnreadChatMessageRepository _unreadChatMessageRepository;

        public ChatMarkMessagesAsReadService(ICIdMainConnectionManager cIdMainConnectionManager,
            IServerParametersService serverParametersService, IUnreadChatMessageRepository unreadChatMessageRepository)
            : base(cIdMainConnectionManager, unreadChatMessageRepository)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _serverParametersService = serverParametersService;
            _unreadChatMessageRepository = unreadChatMessageRepository;
        }

        public void TryToMarkMessagesAsRead()
        {
            this.ThrowInvalidOperationExceptionIfNotReady(nameof(ChatMarkMessagesAsReadService));

            var lastMessageId = _unreadChatMessageRepository.Messages.Keys.LastOrDefault();
            if (lastMessageId == 0)
            {
                return;
            }

            _unreadChatMessageRepository.Clear();

            var request = new ProtoCIDSetMessageReadReq
            {
                MessageId = lastMessageId,
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
            };

            _cIdMainConnectionManager.SendRequest(request);
        }
    }
}
