/*
 * Gives the main history tab and the per-symbol history tab their own view models.
 */
using Mobile.ViewModels.Apps.TradeApp.History;
namespace Mobile.Droid.miriNex.Views.Apps.TradeApp.History
{
    public class MainHistoryTabView : HistoryTabViewBase<MainHistoryTabViewModel>
    {
    }

    public class SymbolHistoryTabView : HistoryTabViewBase<SymbolHistoryTabViewModel>
    {
    }
}
