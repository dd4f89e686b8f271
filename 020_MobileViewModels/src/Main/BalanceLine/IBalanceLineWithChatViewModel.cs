/*
 * Extends the balance line with a broker chat entry: a thread-safe unread message count, the chat
 * icon's visibility and a command to open live chat.
 */
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.ValueSources.Threading;

namespace Mobile.ViewModels.Main.BalanceLine
{
    public interface IBalanceLineWithChatViewModel : IBalanceLineViewModel
    {
        IThreadSafeValueSourceViewModel<int> ChatWithBrokerUnreadMessageCountViewModel { get; }
        bool IsChatIconButtonVisible { get; }
        IMobileCommand OpenLiveChatCommand { get; }
    }
}
