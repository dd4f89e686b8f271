using System.Collections.Generic;
using Common.Domain.Application.Ready;
using Common.Domain.Extensions;
using Core.Container.Attributes;
using Mobile.Domain.Chat;
using Mobile.Infrastructure.Application.States;
using Mobile.ViewModels.Apps.ChatApp;

namespace Mobile.Infrastructure.Chat.MarkMessagesAsRead
{
    [Export(InstanceKind.PerDependency, typeof(IChatMarkMessagesAsReadMonitor))]
    public class ChatMarkMessagesAsReadMonitor : IChatMarkMessagesAsReadMonitor
    {
        private readonly IForegroundApplicationState _foregroundApplicationState;
        private readonly IChatMarkMessagesAsReadService _chatMarkMessagesAsReadService;
        private readonly IUnreadChatMessageRepository _unreadChatMessageRepository;

        public ChatMarkMessagesAsReadMonitor(IChatMarkMessagesAsReadService chatMarkMessagesAsReadService,
            IUnreadChatMessageRepository unreadChatMessageRepository, IForegroundApplicationState foregroundApplicationState)
        {
            _chatMarkMessagesAsReadService = chatMarkMessagesAsReadService;
            _unreadChatMessageRepository = unreadChatMessageRepository;
            _foregroundApplicationState = foregroundApplicationState;

            _unreadChatMessageRepository.Messages.ItemsAdded += MessagesOnItemsAdded;
            _foregroundApplicationState.Activated += TryToMarkMessagesAsRead;
            _chatMarkMessagesAsReadService.Ready += TryToMarkMessagesAsRead;

            TryToMarkMessagesAsRead();
        }

        private void TryToMarkMessagesAsRead()
        {
            if (!_foregroundApplicationState.IsActive || _chatMarkMessagesAsReadService.IsNotReady())
            {
                return;
            }

            _chatMarkMessagesAsReadService.TryToMarkMessagesAsRead();
        }

        private void MessagesOnItemsAdded(IEnumerable<IChatMessage> newItems)
        {
            TryToMarkMessagesAsRead();
        }

        public void Dispose()
        {
            _unreadChatMessageRepository.Messages.ItemsAdded -= MessagesOnItemsAdded;
            _foregroundApplicationState.Activated -= TryToMarkMessagesAsRead;
            _chatMarkMessagesAsReadService.Ready -= TryToMarkMessagesAsRead;
        }
    }
}
