/*
 * Command that opens the watchlist edit screen when the current watchlist is editable and
 * otherwise duplicates the popular markets watchlist and makes the copy current, using the shared
 * logic in EditSymbolsCommandBase.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Watchlist;
using Core.Container.Attributes;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands
{
    [Export(InstanceKind.PerDependency, typeof(IEditSymbolsCommand))]
    public class EditSymbolsCommand : EditSymbolsCommandBase, IEditSymbolsCommand
    {
        public EditSymbolsCommand(
            INavigationService navigationService,
            ICurrentWatchlistRepository currentWatchlistRepository,
            IPopularMarketsWatchlistRepository popularMarketsWatchlistRepository,
            IDuplicateWatchlistService duplicateWatchlistService
        ) : base(navigationService, currentWatchlistRepository, popularMarketsWatchlistRepository,
            duplicateWatchlistService)
        {
        }

        protected override async Task ExecuteForMainThread()
        {
            // The null-conditional check treats a missing current watchlist as not editable and
            // sends it to the duplication branch.
            if (CurrentWatchlistRepository.Current?.IsEditable ?? false)
            {
                NavigationService.Push(typeof(EditWatchlistViewModel), null);
            }
            else
            {
                await DuplicatePopularMarketWatchlistAsync();
            }
        }
    }
}
