/*
 * Base quick trade settings tab: an enabled toggle, whether the mode is allowed, and child view
 * models for take profit and stop loss.
 */
using Mobile.ViewModels.Tabs;
using JetBrains.Annotations;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public interface IQuickTradeSettingsTabViewModel : ITabViewModel
    {
        bool IsQuickTradeModeEnabled { get; [UsedImplicitly] set; }

        bool IsQuickTradeModeAllowed { get; }
        
        IQuickTradeTakeProfitViewModel TakeProfitViewModel { get; }
        
        IQuickTradeStopLossViewModel StopLossViewModel { get; }
    }
}
