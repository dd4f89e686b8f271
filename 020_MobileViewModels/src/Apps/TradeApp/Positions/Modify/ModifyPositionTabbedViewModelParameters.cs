/*
 * Navigation parameters for the modify-position screen: the position and symbol to load, and the
 * first tab to show, which defaults to Modify.
 */
using Mobile.ViewModels.Apps.TradeApp.Positions.Modify.Tabs;
using Mobile.ViewModels.Tabs;

namespace Mobile.ViewModels.Apps.TradeApp.Positions.Modify
{
    public class ModifyPositionTabbedViewModelParameters : TabbedViewModelInitParameters<ModifyPositionTabs>
    {
        public ModifyPositionTabbedViewModelParameters()
        {
            DesiredTabKind = ModifyPositionTabs.Modify;
        }

        public long PositionId { get; set; }
        public string SymbolName { get; set; }
    }
}
