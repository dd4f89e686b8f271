/*
 * Builds the checkbox rows for the add-or-remove dialog: one row per watchlist in the repository,
 * in repository order, each pre-checked when that watchlist already contains the symbol. The
 * factory is a single instance with no state besides the repository, so each Create call reads the
 * current watchlists.
 */
using System.Linq;
using Common.Domain.CId.Watchlist;
using Core.Container.Attributes;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists
{
    [Export(InstanceKind.Single, typeof(ISymbolInWatchlistsItemsViewModelFactory))]
    public class SymbolInWatchlistsItemsViewModelFactory : ISymbolInWatchlistsItemsViewModelFactory
    {
        private readonly IHubCloudWatchlistRepository _hubCloudWatchlistRepository;

        public SymbolInWatchlistsItemsViewModelFactory(IHubCloudWatchlistRepository hubCloudWatchlistRepository)
        {
            _hubCloudWatchlistRepository = hubCloudWatchlistRepository;
        }

        public ISymbolInWatchlistsItemViewModel[] Create(string symbolName)
        {
            // An empty repository yields an empty array, which ManageSymbolInWatchlistCommand
            // treats as nothing to show.
            return _hubCloudWatchlistRepository.Watchlists
                .Select(model => CreateSymbolInWatchlistsItemViewModel(symbolName, model)).ToArray();
        }

        private static ISymbolInWatchlistsItemViewModel CreateSymbolInWatchlistsItemViewModel(string symbolName,
            IDynamicWatchlistModel model)
        {
            return new SymbolInWatchlistsItemViewModel(model)
            {
                IsChecked = model.Symbols.Contains(symbolName)
            };
        }
    }
}
