/*
 * Describes one price alert row: the CIdPriceAlert domain object, the symbol name, a thread-safe
 * symbol status, the price both as a decimal and as a preformatted string, the condition text and
 * a cancel command.
 */
namespace Mobile.ViewModels.Apps.TradeApp.PriceAlerts
{
    using Common.Domain.CId.EmailAlerts;
    using Common.Domain.Symbols.SymbolStatus;
    using Commands;
    using Common.ViewModels.Threading;
    using Mobile.ViewModels.ValueSources.Threading;

    public interface IPriceAlertViewModel: IViewModelWithRaisePropertyChanged
    {
        IThreadSafeValueSourceViewModel<ISymbolStatus> SymbolStatus { get; }
        string SymbolName { get; }
        IMobileCommand CancelPriceAlertCommand { get; }
        CIdPriceAlert PriceAlert { get; }
        decimal Price { get; }
        string PriceString { get; }
        string ConditionString { get; }
    }
}
