/*
 * Extends a chat message with a broker name and a troubleshooting click command.
 */
using Mobile.ViewModels.Commands;

namespace Mobile.ViewModels.Apps.ChatApp
{
    public interface IBrokerChatMessageViewModel : IChatMessageViewModel
    {
        string BrokerName { get; }
        ITroubleshootingClickCommand TroubleshootingClickCommand { get; }
    }
}
