/*
 * Keeps CheckTolerance only in memory; it starts as null.
 */
namespace Mobile.ViewModels.Services.QuickTrade
{
    public class QuickTradeCheckToleranceSettingsDummyService : IQuickTradeCheckToleranceSettingsService
    {
        public bool? CheckTolerance { get; set; }
    }
}
