/*
 * An IMarketRangeViewModel with no added members, set apart only by type.
 */
using Mobile.ViewModels.Controls.Base.MarketRange;

namespace Mobile.ViewModels.Settings.QuickTrade
{
    public interface IQuickTradeMarketRangeViewModel : IMarketRangeViewModel
    {
    }
}
