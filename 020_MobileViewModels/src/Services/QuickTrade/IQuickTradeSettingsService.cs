/*
 * Groups the quick-trade market range, stop loss and take profit settings, each behind its own
 * never-null accessor.
 */
using JetBrains.Annotations;
using Mobile.ViewModels.Services.Dialogs.ColorPicker.Standard;

namespace Mobile.ViewModels.Services.QuickTrade
{
    public interface IQuickTradeSettingsService
    {
        [NotNull]
        IQuickTradeMarketRangeSettingsService MarketRange { get; }

        [NotNull]
        IQuickTradeStopLossSettingsService StopLoss { get; }

        [NotNull]
        IQuickTradeTakeProfitSettingsService TakeProfit { get; }
    }
}
