/*
 * Adds a market range view model and its visibility flag to the quick trade settings tab.
 */
using Mobile.ViewModels.Controls;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public interface IGenericQuickTradeSettingsTabViewModel : IQuickTradeSettingsTabViewModel
    {
        IQuickTradeMarketRangeViewModel MarketRangeViewModel { get; }

        bool IsMarketRangeVisible { get; }
    }
}
