/*
 * Describes the symbol search panel: settable search text with a clear command, a UI-thread
 * collection of selectable symbol rows, and a read-only all-selected flag with its toggle command.
 * UpdatePositionsCount takes the currently filtered positions so the rows can refresh their
 * counts.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    using Collections;
    using Commands;
    using System;
    using System.ComponentModel;
    using Common.Domain.Repositories.Collections;
    using Common.Domain.Trading.Positions;

    public interface ISymbolSearchViewModel : INotifyPropertyChanged, IDisposable
    {
        string FindSymbolHint { get; }
        string SymbolSearchText { get; set; }
        bool AreAllSymbolsSelected { get; }
        IUIThreadCollection<ISelectableSymbolViewModel> SelectableSymbolsList { get; }
        IMobileCommand ClearSymbolSearchTextCommand { get; }
        IMobileCommand ToggleAreAllSymbolsSelectedCommand {get;}

        void UpdatePositionsCount(IRepositoryItems<IPosition> filteredPositions);
    }
}
