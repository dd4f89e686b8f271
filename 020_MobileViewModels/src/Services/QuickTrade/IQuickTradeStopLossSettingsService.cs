/*
 * Adds stop loss options to the pips value: an enabled flag, an optional trigger method and a
 * trailing mode.
 */
using JetBrains.Annotations;
using Common.Domain.Trading.Protection;

namespace Mobile.ViewModels.Services.QuickTrade
{
    public interface IQuickTradeStopLossSettingsService : IQuickTradePipsSettingsService
    {
        bool IsEnabled { get; set; }

        OrderTriggerMethod? TriggerMethod { get; set; }

        bool IsTrailingStopLoss { get; set; }
    }
}
