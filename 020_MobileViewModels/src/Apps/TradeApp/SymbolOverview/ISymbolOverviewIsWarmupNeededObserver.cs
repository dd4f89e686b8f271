/*
 * Holds a settable flag that says whether symbol overview warm-up is needed.
 */
namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public interface ISymbolOverviewIsWarmupNeededObserver
    {
        bool IsWarmupNeeded { get; set; }
    }
}
