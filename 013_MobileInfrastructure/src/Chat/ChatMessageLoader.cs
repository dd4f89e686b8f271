using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.CId.Authentication;
using Common.Domain.Extensions;
using Common.Domain.Parameters;
using Core.Connection.Protobuf.CId.Messages;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Extensions;
using Mobile.Domain.Chat;
using Mobile.Infrastructure.CId.Chat;

namespace Mobile.Infrastructure.Chat
{
    [Export(InstanceKind.Single, typeof(IChatMessageLoader))]
    public class ChatMessageLoader : ReadyStatusWrapper, IChatMessageLoader
    {
        private const int MinimumMessageId = 1;
        private readonly ICIdMainConnectionManager _cIdMainConnectionManager;
        private readonly IServerParametersService _serverParametersService;
        private readonly IProtoCIdMessageToChatMessageTranslator _translator;
        private readonly IDisposable _newMessageEventSubscription;

        public ChatMessageLoader(
            ICIdMainConnectionManager cIdMainConnectionManager,
            IServerParametersService serverParametersService,
            IProtoCIdMessageToChatMessageTranslator translator) : base(cIdMainConnectionManager)
        {
            _cIdMainConnectionManager = cIdMainConnectionManager;
            _serverParametersService = serverParametersService;
            _translator = translator;

            _newMessageEventSubscription = _cIdMainConnectionManager.RegisterCallback<ProtoCIDNewMessageEvent>(OnNewMessageEventReceived);
        }

        public bool IsLoadingMore { get; private set; }

        public event Action<IChatMessage> AddedOrUpdated;

        public async Task<IChatMessage[]> LoadLastMessages(IPublicCancellationToken cancellationToken)
        {
            this.ThrowInvalidOperationExceptionIfNotReady(nameof(ChatMessageLoader));

            var request = new ProtoCIDGetMessageHistoryReq
            {
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
                LastMessages = true,
            };

            return await SendRequest(request, cancellationToken);
        }

        public async Task<IChatMessage[]> LoadMore(long oldestId, IPublicCancellationToken cancellationToken)
        {
            this.ThrowInvalidOperationExceptionIfNotReady(nameof(ChatMessageLoader));

            try
            {
                var previousMessageId = GetPreviousMessageId(oldestId);

                if (previousMessageId < MinimumMessageId)
                {
                    return null;
                }

                IsLoadingMore = true;

                const int countToLoad = 15;
                checked
                {
                    var messageIdFrom = oldestId - countToLoad;
                    if (messageIdFrom < MinimumMessageId)
                    {
                        messageIdFrom = MinimumMessageId;
                    }

                    var request = new ProtoCIDGetMessageHistoryReq
                    {
                        BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
                        FromMessageId = messageIdFrom,
                        ToMessageId = previousMessageId,
                    };

                    return await SendRequest(request, cancellationToken);
                }
            }
            finally
            {
                IsLoadingMore = false;
            }
        }

        public async Task<IChatMessage[]> LoadNewOnly(IPublicCancellationToken cancellationToken)
        {
            this.ThrowInvalidOperationExceptionIfNotReady(nameof(ChatMessageLoader));

            var request = new ProtoCIDGetMessageHistoryReq
            {
                BrokerName = _serverParametersService.ImmutableSimplifiedBrokerName,
                NewOnly = true,
            };

            return await SendRequest(request, cancellationToken);
        }

        private long GetPreviousMessageId(long messageId)
        {
            checked
            {
                return messageId - 1;
            }
        }

        private async Task<IChatMessage[]> SendRequest(ProtoCIDGetMessageHistoryReq request, IPublicCancellationToken cancellationToken)
        {
            var requestResult = await _cIdMainConnectionManager.SendRequestAsTask<ProtoCIDGetMessageHistoryRes>(request, cancellationToken);
            if (!requestResult.Succeed)
            {
                return null;
            }

            return requestResult.Response.Message.Select(_translator.ToDomain).ToArray();
        }

        private void OnNewMessageEventReceived(ProtoCIDNewMessageEvent protoCidNewMessageEvent, string cmdId)
        {
            var chatMessage = _translator.ToDomain(protoCidNewMessageEvent.Message);
            AddedOrUpdated.Raise(chatMessage);
        }

        public override void Dispose()
        {
            _newMessageEventSubscription.Dispose();

            base.Dispose();
        }
    }
}
