/*
 * Types the add symbols command as an async mobile command with no extra members.
 */
using Mobile.ViewModels.Commands.Async;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands
{
    public interface IAddSymbolsCommand : IAsyncMobileCommand
    {
    }
}
