/*
 * Carries the find screen's selection mode, defaulting to Enabled.
 */
namespace Mobile.ViewModels.Apps.TradeApp.FindAndAddTree
{
    public class FindAndAddSymbolTreeViewModelParameters
    {
        public SymbolSelection SymbolSelection { get; set; } = SymbolSelection.Enabled;
    }
}
