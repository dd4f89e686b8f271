/*
 * Exposes a message string and a flag for whether that message is visible.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    using Common.ViewModels.Threading;

    public interface ISymbolStatusMessageViewModel : IViewModelWithRaisePropertyChanged
    {
        bool IsMessageVisible { get; }
        string Message { get; }
    }
}
