/*
 * Reads whether market range is enabled and its slippage in pips.
 */
namespace Mobile.ViewModels.Services.QuickTrade
{
    public interface IQuickTradeMarketRangeSettingsService
    {
        bool IsEnabled { get; }

        decimal SlippageInPipsDecimal { get; }
    }
}
