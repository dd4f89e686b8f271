/*
 * Wraps one watchlist for display, exposing its name, key, whether it can be edited or removed,
 * and commands to rename or delete it. Editable watchlists are handled through the dynamic model
 * interface: name-change events and manager calls go through that cast. Rename and removal each
 * ask the user through a dialog, and the manager service is called only after a successful answer.
 */
using Core.Container.Attributes;
using MvvmCross.Core.ViewModels;
using Mobile.Domain.Watchlist;
using Mobile.ViewModels.Commands;
using System;
using Core.Framework.Extension.Extensions;
using Mobile.ViewModels.Services.Dialogs;
using Mobile.LocalizedStrings;
using System.Linq;
using Mobile.ViewModels.Base;
using Core.Framework.Extension.Cancellation;
using Common.Domain.CId.Watchlist;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist
{
    [Export(InstanceKind.PerDependency, typeof(IWatchlistViewModel))]
    public class WatchlistViewModel : ViewModel, IWatchlistViewModel
    {
        private readonly IAllWatchlistRepository _allWatchlistRepository;
        private readonly IDialogService _dialogService;
        private readonly IDynamicWatchlistModel _dynamicWatchlistModel;
        private readonly IWatchlistManagerService _watchlistManagerService;

        public WatchlistViewModel(IWatchlistModel watchlistModel,
            IWatchlistManagerService watchlistManagerService,
            IDialogService dialogService,
            IAllWatchlistRepository allWatchlistRepository)
        {
            _watchlistManagerService = watchlistManagerService;
            _dialogService = dialogService;
            _allWatchlistRepository = allWatchlistRepository;
            // Null when the model is not dynamic. It is used only where IsEditable holds.
            _dynamicWatchlistModel = watchlistModel as IDynamicWatchlistModel;
            Model = watchlistModel;
            Key = watchlistModel.Key;
            IsEditable = watchlistModel.IsEditable;
            if (IsEditable)
                _dynamicWatchlistModel.NameChanged += OnNameChanged;
            EditWatchlistCommand = new MobileRelayCommand(ExecuteRename, CanEditWatchlist);
            RemoveWatchlistCommand = new MobileRelayCommand(ExecuteRemoveWatchlist, CanRemoveWatchlist);
        }

        public string Name => Model.Name;
        public bool IsEditable { get; }
        /// <summary>
        /// Recomputed on every read, so it follows the current number of watchlists.
        /// </summary>
        public bool IsRemovable => CanRemoveWatchlist();
        public string Key { get; }
        public IWatchlistModel Model { get; }
        public IMobileCommand EditWatchlistCommand { get; }
        public IMobileCommand RemoveWatchlistCommand { get; }

        /// <summary>
        /// Removal needs more than one watchlist. With two watchlists it returns true, and with one
        /// it returns false, so the last watchlist stays.
        /// </summary>
        private bool CanRemoveWatchlist() => IsEditable && _allWatchlistRepository.Items.Count() > 1;

        private bool CanEditWatchlist() => IsEditable;

        /// <summary>
        /// The new name argument is ignored because Name reads it from the model.
        /// </summary>
        private void OnNameChanged(string _) => RaisePropertyChanged(nameof(Name));

        /// <summary>
        /// The watchlist is removed only when the confirmation dialog succeeds with true. Cancel or
        /// a failed dialog leaves it in place.
        /// </summary>
        private async void ExecuteRemoveWatchlist()
        {
            var removeWatchlistResult = await _dialogService.ShowConfirmationAsync(MobileStrings.Watchlists_Delete_Watchlist,
                string.Format(MobileStrings.DoYouWantToDeleteWatchlis_0_, Name),
                MobileStrings.OK, MobileStrings.Cancel, PublicCancellationToken.None);
            if (removeWatchlistResult.SucceededWith(true))
                _watchlistManagerService.RemoveWatchlist(_dynamicWatchlistModel);
        }

        /// <summary>
        /// The input dialog is prefilled with the current name, and the entered text goes to the
        /// manager service unchanged.
        /// </summary>
        private async void ExecuteRename()
        {
            var renameWatchlistResult = await _dialogService.ShowTextInputDialogAsync(new InputDialogOptions(MobileStrings.RenameWatchlist)
            {
                DefaultInputText = Name
            });
            if (renameWatchlistResult.IsSuccess)
                _watchlistManagerService.RenameWatchlist(_dynamicWatchlistModel, renameWatchlistResult.Value);
        }

        /// <summary>
        /// Unsubscribes under the same IsEditable condition the constructor used to subscribe.
        /// </summary>
        public void Dispose()
        {
            EditWatchlistCommand.Dispose();
            RemoveWatchlistCommand.Dispose();
            if (IsEditable)
                _dynamicWatchlistModel.NameChanged -= OnNameChanged;
        }
    }
}
