/*
 * Stores a tri-state check-tolerance setting: true, false or null.
 */
using JetBrains.Annotations;

namespace Mobile.ViewModels.Services.QuickTrade
{
    public interface IQuickTradeCheckToleranceSettingsService
    {
        bool? CheckTolerance { get; set; }
    }
}
