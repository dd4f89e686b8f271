/*
 * Describes one selectable symbol row: a selection flag with a toggle command, its symbol model
 * id, and display text that joins the name with a count set through SetPositionsCount. It is
 * disposable.
 */
namespace Mobile.ViewModels.Apps.TradeApp.Positions.CloseFilteredPositions
{
    using Commands;
    using Common.ViewModels.Threading;

    public interface ISelectableSymbolViewModel : IViewModelWithRaisePropertyChanged, System.IDisposable
    {
        bool IsSelected { get; set; }

        string SymbolNameWithPositionsCount { get; }

        IMobileCommand ToggleSelectedCommand { get; }
        long SymbolModelId { get; }

        void SetPositionsCount(int count);
    }
}
