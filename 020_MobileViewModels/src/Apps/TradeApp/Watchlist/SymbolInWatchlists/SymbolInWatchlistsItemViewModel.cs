/*
 * A checkbox row for one watchlist in the add-or-remove dialog. It shows the watchlist name as its
 * title, keeps the model it stands for so the checked rows can be turned back into watchlists, and
 * raises a change notification only when the checked flag actually changes.
 */
using Common.Domain.CId.Watchlist;
using Mobile.ViewModels.Base;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists
{
    public class SymbolInWatchlistsItemViewModel : ViewModel, ISymbolInWatchlistsItemViewModel
    {
        private bool _isChecked;

        /// <summary>
        /// The title is copied once here, so a later rename of the watchlist does not change this
        /// row.
        /// </summary>
        public SymbolInWatchlistsItemViewModel(IDynamicWatchlistModel watchlistModel)
        {
            WatchlistModel = watchlistModel;
            Title = watchlistModel.Name;
        }

        public string Title { get; }

        public bool IsChecked
        {
            get => _isChecked;
            set
            {
                if (_isChecked == value)
                    return;

                _isChecked = value;
                RaisePropertyChanged();
            }
        }

        public IDynamicWatchlistModel WatchlistModel { get; }
    }
}
