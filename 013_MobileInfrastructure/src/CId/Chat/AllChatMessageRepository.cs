/*
 * Keeps one in-memory collection of chat messages and fills it from IChatMessageLoader in three
 * ways: the latest messages fetched by the singular async operation, older pages requested through
 * StartLoadingMore, and messages pushed by the loader's AddedOrUpdated event. Each path adds a
 * message only if its Id is not already a key, so a repeated Id never replaces the stored object.
 * When the loader raises Ready, the collection and the paging flag are reset, the session token is
 * cancelled and replaced, and the latest-messages fetch is started again. The session token lets a
 * page load that finishes after such a reset see that its batch is stale.
 */
using System;
using System.Linq;
using Core.Container.Attributes;
using Core.Framework.Extension.Cancellation;
using Common.Domain.Extensions;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading.Asserts;
using Common.Domain.Repositories;
using Common.Domain.Repositories.Collections.Dictionary;
using Mobile.Domain.Chat;
using Common.Domain.Async;
using Common.Domain.CId.Authentication;
using Common.Domain.Repositories.Collections;

namespace Mobile.Infrastructure.CId.Chat
{
    [Export(InstanceKind.Single, typeof(IAllChatMessageRepository))]
    public class AllChatMessageRepository : RepositoryBase, IAllChatMessageRepository
    {
        private readonly ISingularAsyncOperation _singularAsyncOperation;
        private readonly IChatMessageLoader _chatMessageLoader;
        private readonly IRepositoryDomainObjectsDictionary<IChatMessage> _messages;
        /// <summary>
        /// Set when a page load returns null or an empty batch, and StartLoadingMore returns early
        /// while it is true; only OnLoaderReady clears it.
        /// </summary>
        private bool _isLoading;
        private bool _noMoreItems;
        /// <summary>
        /// Marks the current loading session; it is replaced on every loader Ready and compared by
        /// reference after an awaited page load.
        /// </summary>
        private IPrivateCancellationToken _sessionCancellationToken;

        public AllChatMessageRepository(
            ICIdMainConnectionManager cIdMainConnectionManager,
            IChatMessageLoader chatMessageLoader,
            ISingularAsyncOperationFactory singularAsyncOperationFactory,
            IPrivateCancellationTokenFactory privateCancellationTokenFactory,
            IRepositoryDomainObjectsDictionaryFactory repositoryDomainObjectsDictionaryFactory) : base(cIdMainConnectionManager)
        {
            _chatMessageLoader = chatMessageLoader;
            _messages = repositoryDomainObjectsDictionaryFactory.CreateSorted<IChatMessage>();

            // The operation runs TryToSendRequestAsync; Start is called here and again in
            // OnLoaderReady.
            _singularAsyncOperation = singularAsyncOperationFactory.Create(TryToSendRequestAsync);
            _singularAsyncOperation.Start();
            _sessionCancellationToken = privateCancellationTokenFactory.Create();

            // Dispose removes both of these handlers.
            _chatMessageLoader.Ready += OnLoaderReady;
            _chatMessageLoader.AddedOrUpdated += OnNewMessageEventReceived;
        }

        public IRepositoryItems<IChatMessage> Messages => _messages;

        public bool IsLoading
        {
            get => _isLoading;
            private set
            {
                // Listeners hear IsLoadingChanged only on a real change, not on every set.
                if (_isLoading == value)
                {
                    return;
                }

                _isLoading = value;
                IsLoadingChanged.Raise();
            }
        }

        public event Action IsLoadingChanged;

        public event Action LastMessagesLoaded;

        private void OnNewMessageEventReceived(IChatMessage newMessage)
        {
            // An event for an Id that is already held is ignored, so an updated copy of an
            // existing message does not replace it.
            if (!_messages.ContainsKey(newMessage.Id))
            {
                _messages.Add(newMessage);
            }
        }

        private void OnLoaderReady()
        {
            // Clearing must come before the fetch restarts, because TryToSendRequestAsync skips
            // every Id already present and would otherwise add nothing from the old session.
            _messages.Clear();
            _noMoreItems = false;
            // Swapping in a new token makes any StartLoadingMore still awaiting see a different
            // token afterwards and drop its batch.
            _sessionCancellationToken.TryCancel();
            _sessionCancellationToken = new PrivateCancellationToken();
            _singularAsyncOperation.Start();
        }

        public async void StartLoadingMore()
        {
            ThreadAssert.IsMain();

            // Paging needs a ready loader, at least one message to page back from, no end already
            // reached and no LoadMore already running in the loader.
            if (_chatMessageLoader.IsNotReady() ||
                _messages.Count == 0 ||
                _noMoreItems ||
                _chatMessageLoader.IsLoadingMore)
            {
                return;
            }

            // The first key of the sorted collection is the point LoadMore pages back from; a key
            // equal to default(long), 0, stops the call.
            var favoriteMessageId = _messages.Keys.FirstOrDefault();
            if (favoriteMessageId == default(long))
            {
                return;
            }

            // Captured before the await so the check below can tell whether OnLoaderReady replaced
            // the token meanwhile.
            var sessionToken = _sessionCancellationToken;
            var batch = await _chatMessageLoader.LoadMore(
                    favoriteMessageId,
                    _sessionCancellationToken.PublicToken)
                .HandleCancellationForNullable();

            // A result that belongs to an earlier session is ignored.
            if (sessionToken != _sessionCancellationToken)
            {
                return;
            }

            // A null batch ends paging in the same way as an empty one, but returns before
            // anything is added.
            if (batch == null)
            {
                _noMoreItems = true;
                return;
            }

            if (batch.Length == 0)
            {
                _noMoreItems = true;
            }

            // Messages already held, such as ones that arrived through AddedOrUpdated while this
            // page was loading, are skipped.
            var filteredMessages = batch.Where(message => !_messages.ContainsKey(message.Id));
            _messages.AddRange(filteredMessages);
        }

        /// <summary>
        /// Body of the singular async operation. If the loader is not ready it returns without
        /// touching IsLoading. A null result clears IsLoading but leaves IsReady unset and does not
        /// raise LastMessagesLoaded.
        /// </summary>
        private async System.Threading.Tasks.Task TryToSendRequestAsync(IPublicCancellationToken cancellationToken)
        {
            if (_chatMessageLoader.IsNotReady())
            {
                return;
            }

            IsLoading = true;

            var result = await _chatMessageLoader.LoadLastMessages(cancellationToken);

            if (result == null)
            {
                IsLoading = false;
                return;
            }

            var filteredMessages = result.Where(message => !_messages.ContainsKey(message.Id));
            _messages.AddRange(filteredMessages);
            LastMessagesLoaded.Raise();

            IsLoading = false;
            IsReady = true;
        }

        public override void Dispose()
        {
            // Handlers are detached first, so loader events raised during the rest of teardown no
            // longer reach this repository.
            _chatMessageLoader.Ready -= OnLoaderReady;
            _chatMessageLoader.AddedOrUpdated -= OnNewMessageEventReceived;
            _sessionCancellationToken.Cancel();
            _singularAsyncOperation.Dispose();
            base.Dispose();
        }
    }
}
