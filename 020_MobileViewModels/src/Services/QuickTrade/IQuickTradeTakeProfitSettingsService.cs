/*
 * Adds an enabled flag to the take profit pips setting.
 */
namespace Mobile.ViewModels.Services.QuickTrade
{
    public interface IQuickTradeTakeProfitSettingsService : IQuickTradePipsSettingsService
    {
        bool IsEnabled { get; set; }
    }
}
