/*
 * Command that, when the current watchlist is editable, opens the find-and-add symbol tree with
 * symbol selection disabled, and otherwise duplicates the popular markets watchlist through the
 * base class. Readiness, CanExecute and the duplication step all come from EditSymbolsCommandBase.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Watchlist;
using Core.Container.Attributes;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Apps.TradeApp.FindAndAddTree;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Navigation;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.Commands
{
    [Export(InstanceKind.PerDependency, typeof(IAddSymbolsCommand))]
    public class AddSymbolsCommand : EditSymbolsCommandBase, IAddSymbolsCommand
    {
        public AddSymbolsCommand(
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
            // A null current watchlist counts as not editable and falls through to duplication,
            // although CanExecute in the base class requires a current watchlist.
            if (CurrentWatchlistRepository.Current?.IsEditable ?? false)
            {
                NavigationService.Push(typeof(FindAndAddSymbolTreeViewModel),
                    new FindAndAddSymbolTreeViewModelParameters
                        { SymbolSelection = SymbolSelection.Disabled });
            }
            else
            {
                await DuplicatePopularMarketWatchlistAsync();
            }
        }
    }
}
