using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Common.Domain.Async;
using Common.Domain.CId.Authentication;
using Common.Domain.Extensions;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections.Dictionary;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Core.Framework.Extension.Connection;
using Mobile.Domain.Chat;

namespace Mobile.Infrastructure.CId.Chat
{
    [Export(InstanceKind.Single, typeof(IUnreadChatMessageRepository))]
    public class UnreadChatMessageRepository : RepositoryBase, IUnreadChatMessageRepository
    {
        private readonly IChatMessageLoader _chatMessageLoader;
        private readonly IRepositoryDomainObjectsDictionary<IChatMessage> _messages;
        private readonly ISingularAsyncOperation _singularAsyncOperation;

        public UnreadChatMessageRepository(ICIdMainConnectionManager cIdMainConnectionManager,
            ISingularAsyncOperationFactory singularAsyncOperationFactory, IChatMessageLoader chatMessageLoader,
            IRepositoryDomainObjectsDictionaryFactory repositoryDomainObjectsDictionaryFactory) : base(
            cIdMainConnectionManager)
        {
            _chatMessageLoader = chatMessageLoader;
            _messages = repositoryDomainObjectsDictionaryFactory.CreateSorted<IChatMessage>();
            _singularAsyncOperation = singularAsyncOperationFactory.Create(TryToSendRequestAsync);
            _singularAsyncOperation.Start();

            _chatMessageLoader.Ready += OnLoaderReady;

            _chatMessageLoader.AddedOrUpdated += OnMessageAddedOrUpdated;
        }

        public IRepositoryDomainObjectsDictionary<IChatMessage> Messages => _messages;

        public void Clear()
        {
            _messages.Clear();
        }

        private void OnMessageAddedOrUpdated(IChatMessage newMessage)
        {
            if (newMessage.Sender == ChatMessageSender.Trader)
            {
                return;
            }

            if (!_messages.ContainsKey(newMessage.Id))
            {
                _messages.Add(newMessage);
            }
        }

        private void OnLoaderReady()
        {
            _messages.Clear();
            _singularAsyncOperation.Start();
        }

        private async Task TryToSendRequestAsync(IPublicCancellationToken cancellationToken)
        {
            if (_chatMessageLoader.IsNotReady())
            {
                return;
            }

            var messages = await _chatMessageLoader.LoadNewOnly(cancellationToken);
            if (messages == null)
            {
                return;
            }

            var messagesToAdd = messages
                .Where(message => message.Sender == ChatMessageSender.Broker && !_messages.ContainsKey(message.Id))
                .ToArray();

            _messages.AddRange(messagesToAdd);
            IsReady = true;
        }

        public override void Dispose()
        {
            _chatMessageLoader.Ready -= OnLoaderReady;
            _chatMessageLoader.AddedOrUpdated -= OnMessageAddedOrUpdated;
            _singularAsyncOperation.Dispose();

            base.Dispose();
        }
    }
}
