/*
 * Navigation parameters for the symbol overview: the symbol to show and the tab to open. The
 * desired tab defaults to Overview.
 */
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.SymbolOverview
{
    public class SymbolOverviewViewModelParameters : TabbedViewModelInitParameters<SymbolOverviewTabs>
    {
        public SymbolOverviewViewModelParameters()
        {
            DesiredTabKind = SymbolOverviewTabs.Overview;
        }

        public string SymbolName { get; set; }

        public override string ToString()
        {
            // Formats both values into one string, for example "SymbolName: X, DesiredTabKind:
            // Overview".
            return $"SymbolName: {SymbolName}, DesiredTabKind: {DesiredTabKind}";
        }
    }
}
