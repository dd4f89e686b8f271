/*
 * Android duplicate-watchlist service. It does not duplicate the watchlist itself. Instead, it
 * wraps the extra symbols in AdditionalSymbols, builds the duplicate popular market watchlist
 * dialog view model from them, and pushes that dialog onto navigation.
 */
using System.Threading.Tasks;
using Common.Domain.CId.Watchlist;
using Core.Container;
using Core.GuiSettings.Container.Attributes;
using Mobile.ViewModels.Apps.TradeApp.Watchlist;
using Mobile.ViewModels.Navigation;
namespace Mobile.Droid.ViewModels.Apps.TradeApp.Watchlist {
    public class DroidDuplicateWatchlistService : IDuplicateWatchlistService {
        private readonly INavigationService _navigationService;
        private readonly IFactory<AdditionalSymbols, IDuplicatePopularMarketWatchlistDialogFragmentViewModel> _viewModelFactory;

        public DroidDuplicateWatchlistService(INavigationService navigationService,
            IFactory<AdditionalSymbols, IDuplicatePopularMarketWatchlistDialogFragmentViewModel> viewModelFactory) {
            _navigationService = navigationService;
            _viewModelFactory = viewModelFactory;
        }

        public Task<IDynamicWatchlistModel> DuplicateAsync(IWatchlistModel e, params string[] additionalSymbols) {
            _navigationService.Push(_viewModelFactory.Create(new AdditionalSymbols(additionalSymbols)));
            // Returns an already completed task whose value is null. The new watchlist is created
            // later by the dialog, so this call does not return it.
            return Task.FromResult<IDynamicWatchlistModel>(null);
        }
    }
}
