/*
 * Shows a checkbox dialog with one row per watchlist for the symbol in the current symbol context,
 * each row pre-checked where that watchlist already holds the symbol. When the dialog is
 * confirmed, it passes the checked watchlists to the shared adjust service, which adds or removes
 * the symbol to match. Execution is allowed only while the adjust service reports ready, and that
 * service's readiness event drives CanExecuteChanged.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Common.Domain.Application.Ready;
using Core.Container.Attributes;
using Core.Framework.Extension.Application.Instrumentation.Log;
using Core.Framework.Extension.Extensions;
using Core.Framework.Extension.Threading;
using Mobile.Domain.Context;
using Mobile.ViewModels.Commands;
using Mobile.ViewModels.Commands.Async;
using Mobile.ViewModels.Localization;
using Mobile.ViewModels.Services.Dialogs;

namespace Mobile.ViewModels.Apps.TradeApp.Watchlist.SymbolInWatchlists
{
    /// <summary>
    /// PerDependency, so each instance holds its own IsReadyChanged subscription on the
    /// Single adjust service, and that subscription must be removed in Dispose.
    /// </summary>
    [Export(InstanceKind.PerDependency, typeof(IManageSymbolInWatchlistCommand))]
    public class ManageSymbolInWatchlistCommand : AsyncMobileCommandBase, IManageSymbolInWatchlistCommand
    {
        private readonly IDialogService _dialogService;
        private readonly ISymbolInWatchlistsItemsViewModelFactory _itemsViewModelFactory;
        private readonly IPlatformSpecificStringProvider _platformSpecificStringProvider;
        private readonly ISymbolContext _symbolContext;
        private readonly ISymbolInWatchlistsAdjustService _symbolInWatchlistsAdjustService;

        public ManageSymbolInWatchlistCommand(
            ISymbolContext symbolContext,
            IDialogService dialogService,
            ISymbolInWatchlistsItemsViewModelFactory itemsViewModelFactory,
            IPlatformSpecificStringProvider platformSpecificStringProvider,
            ISymbolInWatchlistsAdjustService symbolInWatchlistsAdjustService
        ) : base(true)
        {
            _symbolContext = symbolContext;
            _dialogService = dialogService;
            _itemsViewModelFactory = itemsViewModelFactory;
            _platformSpecificStringProvider = platformSpecificStringProvider;
            _symbolInWatchlistsAdjustService = symbolInWatchlistsAdjustService;

            _symbolInWatchlistsAdjustService.IsReadyChanged += RaiseCanExecuteChanged;
        }

        protected override bool CanExecuteForMainThread()
        {
            return _symbolInWatchlistsAdjustService.IsReady;
        }

        protected override async Task ExecuteForMainThread()
        {
            // The symbol is read from the context at execution time, so the command acts on
            // whichever symbol the context holds when it runs.
            var symbolName = _symbolContext.Value.Name;
            var assetClassName = _symbolContext.Value.AssetClass.Name;
            var itemViewModels = _itemsViewModelFactory.Create(symbolName);

            // With no watchlists there is nothing to choose, so no dialog is shown.
            if (itemViewModels.IsEmpty())
                return;

            // The dialog changes IsChecked on these same item view models, so their state after
            // the await is the user's choice; a false result ends the command with no change.
            var result = await _dialogService.ShowCheckBoxesDialogAsync(
                _platformSpecificStringProvider.AddOrRemoveSymbols,
                itemViewModels
            );

            // Readiness is checked again because the service may stop being ready while the dialog
            // waits for the user.
            if (!result || !_symbolInWatchlistsAdjustService.IsReady)
                return;

            // This is the full set of watchlists that should hold the symbol, not a list of
            // changes; the service works out which additions and removals are needed.
            var watchlistsWhereSymbolShouldBe = itemViewModels
                .Where(model => model.IsChecked)
                .Select(model => model.WatchlistModel);

            _symbolInWatchlistsAdjustService.AdjustWatchlistsWithSymbol(symbolName, assetClassName,
                watchlistsWhereSymbolShouldBe.ToArray());
        }

        public override void Dispose()
        {
            _symbolInWatchlistsAdjustService.IsReadyChanged -= RaiseCanExecuteChanged;

            base.Dispose();
        }
    }
}
