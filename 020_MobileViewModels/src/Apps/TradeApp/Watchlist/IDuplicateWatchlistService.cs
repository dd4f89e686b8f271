/*
 * Copies a watchlist into a new dynamic watchlist asynchronously; extra symbol names are params,
 * so none may be passed.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Watchlist;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist;

public interface IDuplicateWatchlistService
{
	Task<IDynamicWatchlistModel> DuplicateAsync(IWatchlistModel watchlistModel, params string[] additionalSymbols);
}
