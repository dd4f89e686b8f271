/*
 * Declares nothing beyond the chat message view model it specializes.
 */
namespace Mobile.ViewModels.Apps.ChatApp
{
    public interface ITraderChatMessageViewModel : IChatMessageViewModel
    {
    }
}
