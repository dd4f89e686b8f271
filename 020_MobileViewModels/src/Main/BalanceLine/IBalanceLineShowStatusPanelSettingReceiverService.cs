/*
 * Accepts a new value for the balance line's show-status-panel setting.
 */
namespace Mobile.ViewModels.Main.BalanceLine
{
    public interface IBalanceLineShowStatusPanelSettingReceiverService
    {
        void SetShowStatusPanelSetting(bool value);
    } 
}
