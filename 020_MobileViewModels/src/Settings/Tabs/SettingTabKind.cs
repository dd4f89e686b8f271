/*
 * Kinds of settings tab, used as keys when mapping to tab types.
 */
namespace Mobile.ViewModels.Settings.Tabs
{
    public enum SettingTabKind
    {
        General,
        Alerts,
        Assets,
        QuickTrade
    }
}
