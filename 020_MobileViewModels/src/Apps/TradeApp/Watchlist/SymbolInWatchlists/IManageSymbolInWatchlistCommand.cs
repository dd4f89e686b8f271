/*
 * Types the manage-symbol-in-watchlist command as an async mobile command with nothing added.
 */
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists
{
    public interface IManageSymbolInWatchlistCommand : IAsyncMobileCommand
    {
    }
}
