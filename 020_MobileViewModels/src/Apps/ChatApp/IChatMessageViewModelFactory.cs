/*
 * Wraps a domain chat message in its item view model.
 */
using Mobile.Domain.Chat;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public interface IChatMessageViewModelFactory
    {
        IChatMessageViewModel Create(IChatMessage chatMessage);
    }
}
