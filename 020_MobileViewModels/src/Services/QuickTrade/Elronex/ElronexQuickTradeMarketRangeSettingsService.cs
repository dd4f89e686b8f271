/*
 * Fixed market-range settings that report the range as disabled with zero slippage pips.
 */
namespace Mobile.ViewModels.Services.QuickTrade.Elronex
{
    public class ElronexQuickTradeMarketRangeSettingsService : IQuickTradeMarketRangeSettingsService
    {
        public bool IsEnabled => false;

        public decimal SlippageInPipsDecimal => decimal.Zero;
    }
}
