/*
 * Base for quick-trade settings, holding a pips distance that can be set.
 */
namespace Mobile.ViewModels.Services.QuickTrade
{
    public interface IQuickTradePipsSettingsService
    {
        decimal Pips { get; set; }
    }
}
